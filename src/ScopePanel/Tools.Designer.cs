using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScopePanel.Properties;

namespace ScopePanel
{
    [ToolboxItem(false)]
    public class Tools : UserControl
    {
        #region Event Definitions
        public event EventHandler<EventArgs> SlowScopeCheckedChangedEvent;
        public event EventHandler<EventArgs> FastScopeCheckedChangedEvent;
        public event EventHandler<EventArgs> SlowScopeClickEvent;
        public event EventHandler<EventArgs> FastScopeClickEvent;
        #endregion
        #region Properties
        public ScopePanelContainer ScopePanel { get; set; }
        public bool ExportEnabled { get { return this.export.Enabled; } set { this.export.Enabled = value; } }
        public bool ImportEnabled { get { return this.import.Enabled; } set { this.import.Enabled = value; } }
        public bool SaveConfigEnabled { get { return this.saveConfig.Enabled; } set { this.saveConfig.Enabled = value; } }
        public bool OpenConfigEnabled { get { return this.openConfig.Enabled; } set { this.openConfig.Enabled = value; } }
        public bool SaveAllEnabled { get { return this.saveAll.Enabled; } set { this.saveAll.Enabled = value; } }
        public bool CopyTraceEnabled { get { return this.copyTrace.Enabled; } set { this.copyTrace.Enabled = value; } }
        public bool CopyClipboardEnabled { get { return this.clipboardTrace.Enabled; } set { this.clipboardTrace.Enabled = value; } }
        public bool AddCommentEnabled { get { return this.addComment.Enabled; } set { this.addComment.Enabled = value; } }
        public bool FFTSettingsEnabled { get { return this.fftSettings.Enabled; } set { this.fftSettings.Enabled = value; } }
        public bool SlowScopeSupported
        {
            set
            {
                if (value)
                    if (this.scopeTypeToolStrip.ComboBox != null && !this.scopeTypeToolStrip.ComboBox.Items.Contains(Resources.Label_SLOWSCOPE))
                        this.scopeTypeToolStrip.ComboBox.Items.Add(Resources.Label_SLOWSCOPE);
            }
        }
        public bool FastScopeSupported
        {
            set
            {
                if (value)
                    if (this.scopeTypeToolStrip.ComboBox != null && !this.scopeTypeToolStrip.ComboBox.Items.Contains(Resources.Label_FASTSCOPE))
                        this.scopeTypeToolStrip.ComboBox.Items.Add(Resources.Label_FASTSCOPE);
            }
        }
        public bool ScopeTypeEnabled { get { return this.scopeTypeToolStrip.Enabled; } set { this.scopeTypeToolStrip.Enabled = value; } }
        public bool CaptureEnabled { get { return this.capture.Enabled; } set { this.capture.Enabled = value; } }
        public bool SupportedScopeTypeEnabled { get { return this.scopeTypeToolStrip.Enabled; } set { this.scopeTypeToolStrip.Enabled = value; } }
        public bool ChannelChecked { get { return this.channel.Checked; } set { this.channel.Checked = value; } }
        public bool SamplingChecked { get { return this.sampling.Checked; } set { this.sampling.Checked = value; } }
        public bool CaptureChecked { get { return this.capture.Checked; } set { this.capture.Checked = value; } }
        public bool SettingsChecked { get { return this.settings.Checked; } set { this.settings.Checked = value; } }
        public bool TriggerChecked { get { return this.trigger.Checked; } set { this.trigger.Checked = value; } }
        public bool SlowScopeSelected
        {
            get { return this.scopeTypeToolStrip.ComboBox != null && object.Equals(this.scopeTypeToolStrip.ComboBox.SelectedItem, Resources.Label_SLOWSCOPE); }
            set
            {
                if (value && this.scopeTypeToolStrip.ComboBox != null)
                    this.scopeTypeToolStrip.ComboBox.SelectedItem = Resources.Label_SLOWSCOPE;
            }
        }
        public bool FastScopeSelected
        {
            get { return this.scopeTypeToolStrip.ComboBox != null && object.Equals(this.scopeTypeToolStrip.ComboBox.SelectedItem, Resources.Label_FASTSCOPE); }
            set
            {
                if (value && this.scopeTypeToolStrip.ComboBox != null)
                    this.scopeTypeToolStrip.ComboBox.SelectedItem = Resources.Label_FASTSCOPE;
            }
        }

        #endregion
        public Tools()
        {
            this.InitializeComponent();
        }
        #region Events
        private void channel_Click(object sender, EventArgs e)
        {
            this.channel.Checked = !this.channel.Checked;
            this.ScopePanel.ToggleWidget(ScopeCommon.WidgetType.CHANNEL, this.channel.Checked);
        }
        private void sampling_Click(object sender, EventArgs e)
        {
            this.sampling.Checked = !this.sampling.Checked;
            this.ScopePanel.ToggleWidget(ScopeCommon.WidgetType.SAMPLING, this.sampling.Checked);
        }
        private void trigger_Click(object sender, EventArgs e)
        {
            this.trigger.Checked = !this.trigger.Checked;
            this.ScopePanel.ToggleWidget(ScopeCommon.WidgetType.TRIGGER, this.trigger.Checked);
        }
        private void settings_Click(object sender, EventArgs e)
        {
            this.settings.Checked = !this.settings.Checked;
            this.ScopePanel.ToggleWidget(ScopeCommon.WidgetType.SETTING, this.settings.Checked);
        }
        private void capture_Click(object sender, EventArgs e)
        {
            this.capture.Checked = !this.capture.Checked;
            this.ScopePanel.ToggleWidget(ScopeCommon.WidgetType.CAPTURE, this.capture.Checked);
        }
        private void import_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.ScopePanel.ImportScopeTrace();
            this.Enabled = true;
        }
        private void export_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.ScopePanel.ExportScopeTrace();
            this.Enabled = true;
        }
        private void saveConfig_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.ScopePanel.SaveScopeConfiguration();
            this.Enabled = true;
        }
        private void openConfig_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.ScopePanel.OpenScopeConfiguration();
            this.Enabled = true;
        }
        private void saveAll_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.ScopePanel.SaveAll();
            this.Enabled = true;
        }
        private void slowScopeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.SlowScopeClickEvent != null)
                this.SlowScopeClickEvent(sender, e);
        }
        private void fastScopeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.FastScopeClickEvent != null)
                this.FastScopeClickEvent(sender, e);
        }
        private void scopeTypeToolStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tstripMenuItem = sender as ToolStripComboBox;
            if (tstripMenuItem != null && tstripMenuItem.SelectedItem.Equals(Resources.Label_FASTSCOPE))
            {
                if (this.FastScopeClickEvent != null) this.FastScopeClickEvent(sender, e);
            }
            else if (tstripMenuItem != null && tstripMenuItem.SelectedItem.Equals(Resources.Label_SLOWSCOPE))
                if (this.SlowScopeClickEvent != null) this.SlowScopeClickEvent(sender, e);
        }
        private void addComment_Click(object sender, EventArgs e)
        {
            this.ScopePanel.AddTraceComment();
        }
        private void copyTrace_Click(object sender, EventArgs e)
        {
            this.Enabled = true;
            this.ScopePanel.SaveCopyTraceImage();
            this.Enabled = true;
        }
        private void clipboardTrace_Click(object sender, EventArgs e)
        {
            this.Enabled = true;
            this.ScopePanel.TraceWidget.ScopeControl.CopyToClipboardTraceImage();
            this.Enabled = true;
        }

        private void fftSettings_Click(object sender, EventArgs e)
        {
            this.Enabled = true;
            this.ScopePanel.GetFftConfiguration();
            this.Enabled = true;
        }
        private void slowScopeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SlowScopeCheckedChangedEvent != null)
                this.SlowScopeCheckedChangedEvent(sender, e);
        }
        private void fastScopeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.FastScopeCheckedChangedEvent != null)
                this.FastScopeCheckedChangedEvent(sender, e);
        }
        public bool ZooomInEnabled { get { return this.zoomIn.Enabled; } set { this.zoomIn.Enabled = value; } }
        public bool ZooomOutEnabled { get { return this.zoomOut.Enabled; } set { this.zoomOut.Enabled = value; } }
        public bool ZooomAreaEnabled { get { return this.zoomArea.Enabled; } set { this.zoomArea.Enabled = value; } }
        public bool AutoScaleEnabled { get { return this.autoScale.Enabled; } set { this.autoScale.Enabled = value; } }
        public bool AutoScaleYEnabled { get { return this.autoScaleY.Enabled; } set { this.autoScaleY.Enabled = value; } }
        public bool CursorEnabled { get { return this.cursor.Enabled; } set { this.cursor.Enabled = value; } }
        public bool SingleCursorEnabled { get { return this.SingleCursor.Enabled; } set { SingleCursor.Enabled = value; } }
        public bool VerticalCursorEnabled { get { return this.VerticalCursor.Enabled; } set { VerticalCursor.Enabled = value; } }
        public bool HorizontalCursorEnabled { get { return this.HorizontalCursor.Enabled; } set { HorizontalCursor.Enabled = value; } }
        public bool LegendEnabled { get { return this.legend.Enabled; } set { this.legend.Enabled = value; } }
        public bool PanEnabled { get { return this.pan.Enabled; } set { this.pan.Enabled = value; } }
        public bool SwitchFftEnabled { get { return this.switchFFT.Enabled; } set { this.switchFFT.Enabled = value; } }
        public bool DeleteAllTraceEnabled { get { return this.deleteAllTrace.Enabled; } set { this.deleteAllTrace.Enabled = value; } }
        public bool KeyBoardZoomEnabled { get { return this.keyBoardZooming.Enabled; } set { this.keyBoardZooming.Enabled = value; } }
        public bool YAxisInversionEnabled { get { return this.YaxisInversion.Enabled; } set { this.YaxisInversion.Enabled = value; } }
        public bool YAxisGroupingEnabled { get { return this.YAxisGrouping.Enabled; } set { this.YAxisGrouping.Enabled = value; } }
        public bool YAxisAutoAdjustEnabled { get { return this.YaxisAutoAdjust.Enabled; } set { this.YaxisAutoAdjust.Enabled = value; } }
        #region Properties
        public bool ZooomAreaChecked { get { return this.zoomArea.Checked; } set { this.zoomArea.Checked = value; } }
        public bool CursorChecked { get { return this.cursor.Checked; } set { this.cursor.Checked = value; } }
        public bool SingleCursorChecked { get { return this.SingleCursor.Checked; } set { SingleCursor.Checked = value; } }
        public bool VerticalCursorChecked { get { return this.VerticalCursor.Checked; } set { VerticalCursor.Checked = value; } }
        public bool HorizontalCursorChecked { get { return this.HorizontalCursor.Checked; } set { HorizontalCursor.Checked = value; } }
        public bool LegendChecked { get { return this.legend.Checked; } set { this.legend.Checked = value; } }
        public bool PanChecked { get { return this.pan.Checked; } set { this.pan.Checked = value; } }
        public bool SwitchFftChecked { get { return this.switchFFT.Checked; } set { this.switchFFT.Checked = value; } }
        public bool KeyBoardZoomChecked { get { return this.keyBoardZooming.Checked; } set { this.keyBoardZooming.Checked = value; } }
        public bool YAxisInversionChecked { get { return this.YaxisInversion.Checked; } set { this.YaxisInversion.Checked = value; } }
        public bool YAxisGroupingChecked { get { return this.YAxisGrouping.Checked; } set { this.YAxisGrouping.Checked = value; } }
        public bool YAxisAutoAdjustChecked { get { return this.YaxisAutoAdjust.Checked; } set { this.YaxisAutoAdjust.Checked = value; } }
        public bool ShowPerformanceCursor { get { return PerformanceCursor.Visible; } set { PerformanceCursor.Visible = value; } }
        #endregion

        #region Event Handling

        private void zoomIn_Click(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.ZoomXAxisIn();
        }
        private void zoomOut_Click(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.ZoomOut();
        }
        private void zoomArea_Click(object sender, EventArgs e)
        {
            this.zoomArea.Checked = !this.zoomArea.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.ZoomArea();
        }
        private void autoScale_Click(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.AutoScale();
        }
        private void autoScaleY_Click(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.AutoScaleChartArea();
        }
        private void pan_Click(object sender, EventArgs e)
        {
            this.pan.Checked = !this.pan.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.Pan(this.pan.Checked);
        }
        private void cursor_Click(object sender, EventArgs e)
        {
            this.cursor.Checked = !this.cursor.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.ShowCursors(this.cursor.Checked);
        }
        private void SingleCursor_Click(object sender, EventArgs e)
        {
            this.SingleCursor.Checked = !this.SingleCursor.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.ShowSingleCursor(this.SingleCursor.Checked);
        }
        private void VerticalCursor_Click(object sender, EventArgs e)
        {
            this.VerticalCursor.Checked = !this.VerticalCursor.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.ShowVerticalCursor(this.VerticalCursor.Checked);
        }
        private void HorizontalCursor_Click(object sender, EventArgs e)
        {
            this.HorizontalCursor.Checked = !this.HorizontalCursor.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.ShowHoriZontalCursor(this.HorizontalCursor.Checked);
        }
        private void PerformanceCursor_Click(object sender, EventArgs e)
        {
            PerformanceCursor.Checked = !PerformanceCursor.Checked;
            if (PerformanceCursor.Checked)
            {
                ScopePanel.ShowPerformanceCursor();
            }
            else
            {
                ScopePanel.TraceWidget.ScopeControl.RemovePerformanceCursor();
            }
        }
        private void SingleCursor_CheckedChanged(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.SingleCursorChecked = SingleCursor.Checked;
        }
        private void VerticalCursor_CheckedChanged(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.VerticalCursorChecked = this.VerticalCursor.Checked;
        }

        private void HorizontalCursor_CheckedChanged(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.HorizontalCursorChecked = this.HorizontalCursor.Checked;
        }
        private void legend_Click(object sender, EventArgs e)
        {
            this.legend.Checked = !this.legend.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.ShowLegend(this.legend.Checked);
        }
        private void switchFFT_Click(object sender, EventArgs e)
        {
            this.Enabled = true;
            this.switchFFT.Checked = !this.switchFFT.Checked;
            this.ScopePanel.SwitchFFT(!this.switchFFT.Checked);
            this.Enabled = true;
        }
        private void deleteAllTrace_Click(object sender, EventArgs e)
        {
            this.ScopePanel.DeleteAllTraces();
        }

        private void pan_CheckedChanged(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.PanChecked = this.pan.Checked;
        }

        private void legend_CheckedChanged(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.ShowLegendChecked = this.legend.Checked;
        }

        private void zoomArea_CheckedChanged(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.ZoomAreaChecked = this.zoomArea.Checked;
        }

        private void keyBoardZooming_Click(object sender, EventArgs e)
        {
            this.keyBoardZooming.Checked = !this.keyBoardZooming.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.EnableKeyBoardZooming(this.keyBoardZooming.Checked);
        }
        private void YaxisInversion_Click(object sender, EventArgs e)
        {
            this.YaxisInversion.Checked = !this.YaxisInversion.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.InvertChartYAxis(this.YaxisInversion.Checked);
        }
        private void YAxisGrouping_Click(object sender, EventArgs e)
        {
            this.YAxisGrouping.Checked = !this.YAxisGrouping.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.GroupYAxisAsUnits(this.YAxisGrouping.Checked);
        }
        private void YaxisAutoAdjust_Click(object sender, EventArgs e)
        {
            this.YaxisAutoAdjust.Checked = !this.YaxisAutoAdjust.Checked;
            this.ScopePanel.TraceWidget.ScopeControl.AutoScaleYAxisSidebySide(this.YaxisAutoAdjust.Checked);
        }
        private void keyBoardZooming_CheckedChanged(object sender, EventArgs e)
        {
            this.ScopePanel.TraceWidget.ScopeControl.KeyBoardZoomingChecked = this.keyBoardZooming.Checked;
        }
        private void cursor_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion
        #endregion

        #region Component Designer generated code

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Tools));
            this.toolStripContainer1 = new ToolStripContainer();
            this.toolStripScope = new ToolStrip();
            this.scopeTypeToolStrip = new ToolStripComboBox();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.sampling = new ToolStripButton();
            this.channel = new ToolStripButton();
            this.trigger = new ToolStripButton();
            this.settings = new ToolStripButton();
            this.capture = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.import = new ToolStripButton();
            this.export = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.saveConfig = new ToolStripButton();
            this.openConfig = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.saveAll = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.addComment = new ToolStripButton();
            this.copyTrace = new ToolStripButton();
            this.clipboardTrace = new ToolStripButton();
            this.fftSettings = new ToolStripButton();
            this.switchFFT = new ToolStripButton();
            this.deleteAllTrace = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.toolStripTrace = new ToolStrip();
            this.zoomIn = new ToolStripButton();
            this.zoomOut = new ToolStripButton();
            this.zoomArea = new ToolStripButton();
            this.keyBoardZooming = new ToolStripButton();
            this.autoScale = new ToolStripButton();
            this.pan = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.SingleCursor = new ToolStripButton();
            this.VerticalCursor = new ToolStripButton();
            this.HorizontalCursor = new ToolStripButton();
            this.cursor = new ToolStripButton();
            this.legend = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.YaxisInversion = new ToolStripButton();
            this.YAxisGrouping = new ToolStripButton();
            this.YaxisAutoAdjust = new ToolStripButton();
            this.autoScaleY = new ToolStripButton();
            this.PerformanceCursor = new ToolStripButton();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStripScope.SuspendLayout();
            this.toolStripTrace.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            resources.ApplyResources(this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel");
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Name = "toolStripContainer1";
            resources.ApplyResources(this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel");
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripTrace);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripScope);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = ToolStripRenderMode.System;
            // 
            // toolStripScope
            // 
            resources.ApplyResources(this.toolStripScope, "toolStripScope");
            this.toolStripScope.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripScope.ImageScalingSize = new Size(20, 20);
            this.toolStripScope.Items.AddRange(new ToolStripItem[] {
                this.scopeTypeToolStrip,
                this.toolStripSeparator9,
                this.sampling,
                this.channel,
                this.trigger,
                this.settings,
                this.capture,
                this.toolStripSeparator1,
                this.import,
                this.export,
                this.toolStripSeparator8,
                this.saveConfig,
                this.openConfig,
                this.toolStripSeparator2,
                this.saveAll,
                this.toolStripSeparator3,
                this.addComment,
                this.copyTrace,
                this.clipboardTrace,
                this.fftSettings,
                this.switchFFT,
                this.deleteAllTrace,
                this.toolStripSeparator7});
            this.toolStripScope.Name = "toolStripScope";
            this.toolStripScope.RenderMode = ToolStripRenderMode.System;
            // 
            // scopeTypeToolStrip
            // 
            this.scopeTypeToolStrip.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.scopeTypeToolStrip, "scopeTypeToolStrip");
            this.scopeTypeToolStrip.Name = "scopeTypeToolStrip";
            this.scopeTypeToolStrip.SelectedIndexChanged += new EventHandler(this.scopeTypeToolStrip_SelectedIndexChanged);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // sampling
            // 
            this.sampling.Checked = true;
            this.sampling.CheckState = CheckState.Checked;
            this.sampling.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.sampling.Image = Resources.Sampling_16_trans;
            resources.ApplyResources(this.sampling, "sampling");
            this.sampling.Name = "sampling";
            this.sampling.Click += new EventHandler(this.sampling_Click);
            // 
            // channel
            // 
            this.channel.Checked = true;
            this.channel.CheckState = CheckState.Checked;
            this.channel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.channel.Image = Resources.Channels_16_trans;
            resources.ApplyResources(this.channel, "channel");
            this.channel.Name = "channel";
            this.channel.Click += new EventHandler(this.channel_Click);
            // 
            // trigger
            // 
            this.trigger.Checked = true;
            this.trigger.CheckState = CheckState.Checked;
            this.trigger.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.trigger.Image = Resources.Trigger_16_trans;
            resources.ApplyResources(this.trigger, "trigger");
            this.trigger.Name = "trigger";
            this.trigger.Click += new EventHandler(this.trigger_Click);
            // 
            // settings
            // 
            this.settings.Checked = true;
            this.settings.CheckState = CheckState.Checked;
            this.settings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.settings.Image = Resources.Parameters_16_trans;
            resources.ApplyResources(this.settings, "settings");
            this.settings.Name = "settings";
            this.settings.Click += new EventHandler(this.settings_Click);
            // 
            // capture
            // 
            this.capture.Checked = true;
            this.capture.CheckState = CheckState.Checked;
            this.capture.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.capture.Image = Resources.CaptureData_16_trans;
            resources.ApplyResources(this.capture, "capture");
            this.capture.Name = "capture";
            this.capture.Click += new EventHandler(this.capture_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // import
            // 
            this.import.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.import.Image = Resources.ImportTrace_16_trans;
            resources.ApplyResources(this.import, "import");
            this.import.Name = "import";
            this.import.Click += new EventHandler(this.import_Click);
            // 
            // export
            // 
            this.export.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.export.Image = Resources.ExportTrace_16_trans;
            resources.ApplyResources(this.export, "export");
            this.export.Name = "export";
            this.export.Click += new EventHandler(this.export_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // saveConfig
            // 
            this.saveConfig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.saveConfig.Image = Resources.SaveScopeConfig_16_trans;
            resources.ApplyResources(this.saveConfig, "saveConfig");
            this.saveConfig.Name = "saveConfig";
            this.saveConfig.Click += new EventHandler(this.saveConfig_Click);
            // 
            // openConfig
            // 
            this.openConfig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.openConfig.Image = Resources.OpenScopeConfig_16_trans;
            resources.ApplyResources(this.openConfig, "openConfig");
            this.openConfig.Name = "openConfig";
            this.openConfig.Click += new EventHandler(this.openConfig_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // saveAll
            // 
            this.saveAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.saveAll.Image = Resources.ExportAllData_16_trans;
            resources.ApplyResources(this.saveAll, "saveAll");
            this.saveAll.Name = "saveAll";
            this.saveAll.Click += new EventHandler(this.saveAll_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // addComment
            // 
            this.addComment.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.addComment.Image = Resources.AddComment_16_trans;
            resources.ApplyResources(this.addComment, "addComment");
            this.addComment.Name = "addComment";
            this.addComment.Click += new EventHandler(this.addComment_Click);
            // 
            // copyTrace
            // 
            this.copyTrace.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.copyTrace, "copyTrace");
            this.copyTrace.Image = Resources.SaveImage_16_trans;
            this.copyTrace.Name = "copyTrace";
            this.copyTrace.Click += new EventHandler(this.copyTrace_Click);
            // 
            // clipboardTrace
            // 
            this.clipboardTrace.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.clipboardTrace, "clipboardTrace");
            this.clipboardTrace.Image = Resources.Snapshot_16_trans_2;
            this.clipboardTrace.Name = "clipboardTrace";
            this.clipboardTrace.Click += new EventHandler(this.clipboardTrace_Click);
            // 
            // fftSettings
            // 
            this.fftSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.fftSettings.Image = Resources.SetFFT_16_trans;
            resources.ApplyResources(this.fftSettings, "fftSettings");
            this.fftSettings.Name = "fftSettings";
            this.fftSettings.Click += new EventHandler(this.fftSettings_Click);
            // 
            // switchFFT
            // 
            this.switchFFT.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.switchFFT.Image = Resources.SwitchFFT_16_trans;
            resources.ApplyResources(this.switchFFT, "switchFFT");
            this.switchFFT.Name = "switchFFT";
            this.switchFFT.Click += new EventHandler(this.switchFFT_Click);
            // 
            // deleteAllTrace
            // 
            this.deleteAllTrace.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.deleteAllTrace, "deleteAllTrace");
            this.deleteAllTrace.Image = Resources.DeleteAllTraces_16_trans_2;
            this.deleteAllTrace.Name = "deleteAllTrace";
            this.deleteAllTrace.Click += new EventHandler(this.deleteAllTrace_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripTrace
            // 
            resources.ApplyResources(this.toolStripTrace, "toolStripTrace");
            this.toolStripTrace.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripTrace.ImageScalingSize = new Size(20, 20);
            this.toolStripTrace.Items.AddRange(new ToolStripItem[] {
                this.zoomIn,
                this.zoomOut,
                this.zoomArea,
                this.keyBoardZooming,
                this.autoScale,
                this.pan,
                this.toolStripSeparator6,
                this.SingleCursor,
                this.VerticalCursor,
                this.HorizontalCursor,
                this.cursor,
                this.legend,
                this.toolStripSeparator4,
                this.YaxisInversion,
                this.YAxisGrouping,
                this.YaxisAutoAdjust,
                this.autoScaleY,
                this.PerformanceCursor});
            this.toolStripTrace.Name = "toolStripTrace";
            this.toolStripTrace.RenderMode = ToolStripRenderMode.System;
            // 
            // zoomIn
            // 
            this.zoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomIn.Image = Resources.ZoomIn_16_trans;
            resources.ApplyResources(this.zoomIn, "zoomIn");
            this.zoomIn.Name = "zoomIn";
            this.zoomIn.Click += new EventHandler(this.zoomIn_Click);
            // 
            // zoomOut
            // 
            this.zoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.zoomOut, "zoomOut");
            this.zoomOut.Image = Resources.ZoomOut_16_trans;
            this.zoomOut.Name = "zoomOut";
            this.zoomOut.Click += new EventHandler(this.zoomOut_Click);
            // 
            // zoomArea
            // 
            this.zoomArea.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomArea.Image = Resources.ZoomArea_16_trans;
            resources.ApplyResources(this.zoomArea, "zoomArea");
            this.zoomArea.Name = "zoomArea";
            this.zoomArea.CheckedChanged += new EventHandler(this.zoomArea_CheckedChanged);
            this.zoomArea.Click += new EventHandler(this.zoomArea_Click);
            // 
            // keyBoardZooming
            // 
            this.keyBoardZooming.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.keyBoardZooming.Image = Resources.ZoomKey_16_trans_3;
            resources.ApplyResources(this.keyBoardZooming, "keyBoardZooming");
            this.keyBoardZooming.Name = "keyBoardZooming";
            this.keyBoardZooming.CheckedChanged += new EventHandler(this.keyBoardZooming_CheckedChanged);
            this.keyBoardZooming.Click += new EventHandler(this.keyBoardZooming_Click);
            // 
            // autoScale
            // 
            this.autoScale.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.autoScale.Image = Resources.ZoomReset_16_trans;
            resources.ApplyResources(this.autoScale, "autoScale");
            this.autoScale.Name = "autoScale";
            this.autoScale.Click += new EventHandler(this.autoScale_Click);
            // 
            // pan
            // 
            this.pan.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pan.Image = Resources.Pan_16_trans_2;
            resources.ApplyResources(this.pan, "pan");
            this.pan.Name = "pan";
            this.pan.CheckedChanged += new EventHandler(this.pan_CheckedChanged);
            this.pan.Click += new EventHandler(this.pan_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // SingleCursor
            // 
            this.SingleCursor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.SingleCursor.Image = Resources.YCursor_16_trans;
            resources.ApplyResources(this.SingleCursor, "SingleCursor");
            this.SingleCursor.Name = "SingleCursor";
            this.SingleCursor.CheckedChanged += new EventHandler(this.SingleCursor_CheckedChanged);
            this.SingleCursor.Click += new EventHandler(this.SingleCursor_Click);
            // 
            // VerticalCursor
            // 
            this.VerticalCursor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.VerticalCursor.Image = Resources.dYCursor_16_trans;
            resources.ApplyResources(this.VerticalCursor, "VerticalCursor");
            this.VerticalCursor.Name = "VerticalCursor";
            this.VerticalCursor.CheckedChanged += new EventHandler(this.VerticalCursor_CheckedChanged);
            this.VerticalCursor.Click += new EventHandler(this.VerticalCursor_Click);
            // 
            // HorizontalCursor
            // 
            this.HorizontalCursor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.HorizontalCursor.Image = Resources.dualCursor_16_trans;
            resources.ApplyResources(this.HorizontalCursor, "HorizontalCursor");
            this.HorizontalCursor.Name = "HorizontalCursor";
            this.HorizontalCursor.CheckedChanged += new EventHandler(this.HorizontalCursor_CheckedChanged);
            this.HorizontalCursor.Click += new EventHandler(this.HorizontalCursor_Click);
            // 
            // cursor
            // 
            this.cursor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.cursor.Image = Resources.Cursor_16_trans;
            resources.ApplyResources(this.cursor, "cursor");
            this.cursor.Name = "cursor";
            this.cursor.CheckedChanged += new EventHandler(this.cursor_CheckedChanged);
            this.cursor.Click += new EventHandler(this.cursor_Click);
            // 
            // legend
            // 
            this.legend.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.legend.Image = Resources.ShowLegend_16_trans;
            resources.ApplyResources(this.legend, "legend");
            this.legend.Name = "legend";
            this.legend.CheckedChanged += new EventHandler(this.legend_CheckedChanged);
            this.legend.Click += new EventHandler(this.legend_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // YaxisInversion
            // 
            this.YaxisInversion.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.YaxisInversion.Image = Resources.SwapYaxis_16_trans;
            resources.ApplyResources(this.YaxisInversion, "YaxisInversion");
            this.YaxisInversion.Name = "YaxisInversion";
            this.YaxisInversion.Click += new EventHandler(this.YaxisInversion_Click);
            // 
            // YAxisGrouping
            // 
            this.YAxisGrouping.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.YAxisGrouping.Image = Resources.GroupAxis_16_trans;
            resources.ApplyResources(this.YAxisGrouping, "YAxisGrouping");
            this.YAxisGrouping.Name = "YAxisGrouping";
            this.YAxisGrouping.Click += new EventHandler(this.YAxisGrouping_Click);
            // 
            // YaxisAutoAdjust
            // 
            this.YaxisAutoAdjust.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.YaxisAutoAdjust.Image = Resources.StackTrace_16_trans;
            resources.ApplyResources(this.YaxisAutoAdjust, "YaxisAutoAdjust");
            this.YaxisAutoAdjust.Name = "YaxisAutoAdjust";
            this.YaxisAutoAdjust.Click += new EventHandler(this.YaxisAutoAdjust_Click);
            // 
            // autoScaleY
            // 
            this.autoScaleY.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.autoScaleY.Image = Resources.AutoScale_16_trans;
            resources.ApplyResources(this.autoScaleY, "autoScaleY");
            this.autoScaleY.Name = "autoScaleY";
            this.autoScaleY.Click += new EventHandler(this.autoScaleY_Click);
            // 
            // PerformanceCursor
            // 
            this.PerformanceCursor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.PerformanceCursor.Image = Resources.PerformanceCriteria;
            resources.ApplyResources(this.PerformanceCursor, "PerformanceCursor");
            this.PerformanceCursor.Name = "PerformanceCursor";
            this.PerformanceCursor.Click += new EventHandler(this.PerformanceCursor_Click);
            // 
            // Tools
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "Tools";
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStripScope.ResumeLayout(false);
            this.toolStripScope.PerformLayout();
            this.toolStripTrace.ResumeLayout(false);
            this.toolStripTrace.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStripTrace;
        private ToolStrip toolStripScope;
        private ToolStripButton channel;
        private ToolStripButton trigger;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton import;
        private ToolStripButton settings;
        private ToolStripButton capture;
        private ToolStripButton export;
        private ToolStripButton saveConfig;
        private ToolStripButton openConfig;
        private ToolStripButton addComment;
        private ToolStripButton copyTrace;
        private ToolStripButton fftSettings;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton zoomIn;
        private ToolStripButton zoomOut;
        private ToolStripButton zoomArea;
        private ToolStripButton autoScale;
        private ToolStripButton cursor;
        private ToolStripButton legend;
        private ToolStripButton pan;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton saveAll;
        private ToolStripButton keyBoardZooming;
        private ToolStripComboBox scopeTypeToolStrip;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton sampling;
        private ToolStripButton YaxisInversion;
        private ToolStripButton YAxisGrouping;
        private ToolStripButton clipboardTrace;
        private ToolStripButton SingleCursor;
        private ToolStripButton VerticalCursor;
        private ToolStripButton HorizontalCursor;
        private ToolStripButton YaxisAutoAdjust;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton switchFFT;
        private ToolStripButton deleteAllTrace;
        private ToolStripButton autoScaleY;
        private ToolStripButton PerformanceCursor;
    }
}
