namespace ScopePanel.Widgets.Trace
{
    public sealed partial class TraceWidget
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlTraceToolbar;
        private System.Windows.Forms.Label lblRecordingStatus;
        private ScopePanel.CommonControls.ToggleButton btnFullScreen;
        private ScopePanel.CommonControls.ToggleButton btnShowGrid;
        private ScopePanel.CommonControls.ToggleButton btnMultiView;
        private System.Windows.Forms.Button btnForceTrigger;
        private System.Windows.Forms.Button btnStopTrace;
        private System.Windows.Forms.Button btnStartTrace;
        private System.Windows.Forms.Panel pnlChart;
        private Oscilloscope.Graph.Components.ScopeControl scopeControl;
        private ScopePanel.CommonControls.ToggleButton btnKeepTrace;
        private ScopePanel.CommonControls.PSProgressBar pbRemainingTime;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblSamplingDuration;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceWidget));
            this.pnlTraceToolbar = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblSamplingDuration = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblRecordingStatus = new System.Windows.Forms.Label();
            this.btnForceTrigger = new System.Windows.Forms.Button();
            this.btnStopTrace = new System.Windows.Forms.Button();
            this.btnStartTrace = new System.Windows.Forms.Button();
            this.pnlChart = new System.Windows.Forms.Panel();
            this.scopeControl = new Oscilloscope.Graph.Components.ScopeControl();
            this.pbRemainingTime = new ScopePanel.CommonControls.PSProgressBar();
            this.btnKeepTrace = new ScopePanel.CommonControls.ToggleButton();
            this.btnFullScreen = new ScopePanel.CommonControls.ToggleButton();
            this.btnShowGrid = new ScopePanel.CommonControls.ToggleButton();
            this.btnMultiView = new ScopePanel.CommonControls.ToggleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTraceToolbar)).BeginInit();
            this.pnlTraceToolbar.SuspendLayout();
            this.pnlChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTraceToolbar
            // 
            this.pnlTraceToolbar.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.LightGray, System.Drawing.Color.Silver);
            this.pnlTraceToolbar.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.pnlTraceToolbar.BorderColor = System.Drawing.Color.Black;
            this.pnlTraceToolbar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlTraceToolbar.Controls.Add(this.lblSamplingDuration);
            this.pnlTraceToolbar.Controls.Add(this.btnHelp);
            this.pnlTraceToolbar.Controls.Add(this.pbRemainingTime);
            this.pnlTraceToolbar.Controls.Add(this.btnKeepTrace);
            this.pnlTraceToolbar.Controls.Add(this.lblRecordingStatus);
            this.pnlTraceToolbar.Controls.Add(this.btnFullScreen);
            this.pnlTraceToolbar.Controls.Add(this.btnShowGrid);
            this.pnlTraceToolbar.Controls.Add(this.btnMultiView);
            this.pnlTraceToolbar.Controls.Add(this.btnForceTrigger);
            this.pnlTraceToolbar.Controls.Add(this.btnStopTrace);
            this.pnlTraceToolbar.Controls.Add(this.btnStartTrace);
            resources.ApplyResources(this.pnlTraceToolbar, "pnlTraceToolbar");
            this.pnlTraceToolbar.Name = "pnlTraceToolbar";
            // 
            // lblSamplingDuration
            // 
            resources.ApplyResources(this.lblSamplingDuration, "lblSamplingDuration");
            this.lblSamplingDuration.BackColor = System.Drawing.Color.Transparent;
            this.lblSamplingDuration.ForeColor = System.Drawing.Color.Black;
            this.lblSamplingDuration.Name = "lblSamplingDuration";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Image = global::ScopePanel.Properties.Resources.Help1;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Tag = "HHID=DTMHelp::IDH_KEEP_TRACE;";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblRecordingStatus
            // 
            this.lblRecordingStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblRecordingStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblRecordingStatus, "lblRecordingStatus");
            this.lblRecordingStatus.ForeColor = System.Drawing.Color.Black;
            this.lblRecordingStatus.Name = "lblRecordingStatus";
            // 
            // btnForceTrigger
            // 
            resources.ApplyResources(this.btnForceTrigger, "btnForceTrigger");
            this.btnForceTrigger.Image = global::ScopePanel.Properties.Resources.force_trigger;
            this.btnForceTrigger.Name = "btnForceTrigger";
            this.btnForceTrigger.UseVisualStyleBackColor = true;
            this.btnForceTrigger.Click += new System.EventHandler(this.btnForceTrigger_Click);
            // 
            // btnStopTrace
            // 
            resources.ApplyResources(this.btnStopTrace, "btnStopTrace");
            this.btnStopTrace.Image = global::ScopePanel.Properties.Resources.stop_trace;
            this.btnStopTrace.Name = "btnStopTrace";
            this.btnStopTrace.UseVisualStyleBackColor = true;
            this.btnStopTrace.Click += new System.EventHandler(this.btnStopTrace_Click);
            // 
            // btnStartTrace
            // 
            this.btnStartTrace.Image = global::ScopePanel.Properties.Resources.start_trace;
            resources.ApplyResources(this.btnStartTrace, "btnStartTrace");
            this.btnStartTrace.Name = "btnStartTrace";
            this.btnStartTrace.UseVisualStyleBackColor = true;
            this.btnStartTrace.Click += new System.EventHandler(this.btnStartTrace_Click);
            // 
            // pnlChart
            // 
            this.pnlChart.Controls.Add(this.scopeControl);
            resources.ApplyResources(this.pnlChart, "pnlChart");
            this.pnlChart.Name = "pnlChart";
            // 
            // scopeControl
            // 
            this.scopeControl.AllowMultiview = false;
            resources.ApplyResources(this.scopeControl, "scopeControl");
            this.scopeControl.BackColor = System.Drawing.SystemColors.ControlDark;
            this.scopeControl.DisplayType = ScopeCommon.TraceDisplayType.NORMAL;
            this.scopeControl.FifthTraceReached = false;
            this.scopeControl.IsTracePresent = false;
            this.scopeControl.LegendsVisible = false;
            this.scopeControl.Name = "scopeControl";
            this.scopeControl.PanChecked = false;
            this.scopeControl.ScopesStatusManagement = ScopeCommon.ScopeStates.DATA_ACQUISITION_STOPPED;
            this.scopeControl.ShowGridlines = false;
            this.scopeControl.ShowLegendChecked = false;
            this.scopeControl.YAxisGroupingChecked = false;
            this.scopeControl.ZoomAreaChecked = false;
            // 
            // pbRemainingTime
            // 
            resources.ApplyResources(this.pbRemainingTime, "pbRemainingTime");
            this.pbRemainingTime.MarqueeAnimationSpeed = 100;
            this.pbRemainingTime.Maximum = 100;
            this.pbRemainingTime.Minimum = 0;
            this.pbRemainingTime.Name = "pbRemainingTime";
            this.pbRemainingTime.Step = 10;
            this.pbRemainingTime.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
            this.pbRemainingTime.Value = 0;
            // 
            // btnKeepTrace
            // 
            resources.ApplyResources(this.btnKeepTrace, "btnKeepTrace");
            this.btnKeepTrace.Image = global::ScopePanel.Properties.Resources.KeepTrace_16_trans;
            this.btnKeepTrace.Name = "btnKeepTrace";
            this.btnKeepTrace.UseVisualStyleBackColor = true;
            this.btnKeepTrace.Click += new System.EventHandler(this.btnKeepTrace_Click);
            // 
            // btnFullScreen
            // 
            resources.ApplyResources(this.btnFullScreen, "btnFullScreen");
            this.btnFullScreen.Image = global::ScopePanel.Properties.Resources.ToggleFullScreen_16_trans;
            this.btnFullScreen.Name = "btnFullScreen";
            this.btnFullScreen.UseVisualStyleBackColor = true;
            this.btnFullScreen.Click += new System.EventHandler(this.btnFullScreen_Click);
            // 
            // btnShowGrid
            // 
            resources.ApplyResources(this.btnShowGrid, "btnShowGrid");
            this.btnShowGrid.Checked = true;
            this.btnShowGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnShowGrid.Image = global::ScopePanel.Properties.Resources.ToggleGrid_16_trans;
            this.btnShowGrid.Name = "btnShowGrid";
            this.btnShowGrid.UseVisualStyleBackColor = true;
            this.btnShowGrid.Click += new System.EventHandler(this.btnShowGrid_Click);
            // 
            // btnMultiView
            // 
            resources.ApplyResources(this.btnMultiView, "btnMultiView");
            this.btnMultiView.Image = global::ScopePanel.Properties.Resources.ToggleMultiView_16_trans;
            this.btnMultiView.Name = "btnMultiView";
            this.btnMultiView.UseVisualStyleBackColor = true;
            this.btnMultiView.Click += new System.EventHandler(this.btnMultiView_Click);
            // 
            // TraceWidget
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlChart);
            this.Controls.Add(this.pnlTraceToolbar);
            this.Name = "TraceWidget";
            ((System.ComponentModel.ISupportInitialize)(this.pnlTraceToolbar)).EndInit();
            this.pnlTraceToolbar.ResumeLayout(false);
            this.pnlTraceToolbar.PerformLayout();
            this.pnlChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
