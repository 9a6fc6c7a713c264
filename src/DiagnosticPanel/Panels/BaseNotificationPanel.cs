/*
 * Hosts notification controls in a flow layout, tracks which one is selected, and fills a
 * parameter table for that selection from BaseNotificationPanelPresenter. AddControl and
 * AddControls put each control into both flowLayoutPanel and the Notifications list and subscribe
 * OnSelectionChanged. OnSelectionChanged highlights the control whose Id and Key match, clears the
 * others and asks the presenter for context parameters. Notifications exists only while the flow
 * panel has children and is set back to null when it empties. DestroyLayout saves the selected id
 * so that a later BuildLayout can reselect it, and ShowProgress stores its request until the
 * window handle exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using GUILibrary.Controls.WindowsForms.CollapsablePanel;
using HMIDeviceLibrary.SketchView;
using UIMessagesLibrary.UISpecificMessages;
using System.Drawing.Printing;

namespace DiagnosticPanel.Panels
{
    /// <summary>
    /// Notification panel: hosts notification controls in a flow layout, highlights the selected
    /// one and fetches its context parameters, probable cause and troubleshoot info through
    /// BaseNotificationPanelPresenter.
    /// </summary>
    public class BaseNotificationPanel : SketchViewBase
    {
        private int splitterDistance;
        private bool isInitialized;
        /// <summary>
        /// Read and written only through the Minimize property; no layout change follows from it.
        /// </summary>
        private bool isMinimized = true;
        /// <summary>
        /// Turns false once UpdateSupportsParameterList disposes the list control, and nothing in
        /// this class sets it back to true.
        /// </summary>
        private bool isParamListSupported = true;
        /// <summary>
        /// Starts true so the first toggle takes the hide branch. After that it is true while the
        /// details are visible and false while they are hidden.
        /// </summary>
        private bool _isParameterDetailsMinimized = true;
        /// <summary>
        /// Mirrors the notification children of flowLayoutPanel. It is created on the first add and
        /// set to null when the last control is removed or cleared.
        /// </summary>
        protected IList<INotificationControl> Notifications;
        /// <summary>
        /// Set only in OnSelectionChanged, when both Id and Key match. A selection with no match
        /// leaves the previous value in place.
        /// </summary>
        protected INotificationControl selectedControl;
        /// <summary>
        /// Written by DestroyLayout and read by BuildLayout. A non-empty id persists across
        /// rebuilds until another non-empty selected id replaces it.
        /// </summary>
        protected string lastSelectedControlId;
        /// <summary>
        /// Holds the last ShowProgress request made before the window handle existed, because
        /// BeginInvoke cannot run without a handle; it is replayed from the HandleCreated handler.
        /// </summary>
        bool showProgressBeforeHandleCreated;
        #region Window Designer Generated Code

        /// <summary>
        /// Owns toolTip1, which is created with this container, so disposing it also releases the
        /// tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CustomPanel cPanel2;
        private System.Windows.Forms.Panel BasicNotificationInfoPanel;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Panel parametersListHeader;
        private System.Windows.Forms.Label lblParameterListHeader;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBoxParameter;
        private System.Windows.Forms.Panel parametersDetailPanel;
        private System.Windows.Forms.Panel advancedErrorPanel;  
        private System.Windows.Forms.Panel parameterDetailsDataTable;
        /// <summary>
        /// UpdateSupportsParameterList can dispose this control permanently, after which the
        /// parameter properties wrap a disposed instance.
        /// </summary>
        private ParameterListUC parameterListControl;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.Label CNRlabel;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox picBoxShowProgress;
        private Label lblModule;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs after the child container is released, so the base class disposes the controls
            // last.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseNotificationPanel));
            this.BasicNotificationInfoPanel = new System.Windows.Forms.Panel();
            this.parametersDetailPanel = new System.Windows.Forms.Panel();
            this.parameterDetailsDataTable = new System.Windows.Forms.Panel();
            this.parameterListControl = new ParameterListUC();
            this.advancedErrorPanel  = new System.Windows.Forms.Panel();
            this.parametersListHeader = new System.Windows.Forms.Panel();
            this.lblParameterListHeader = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBoxParameter = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.picBoxShowProgress = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblModule = new System.Windows.Forms.Label();
            this.codeLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.CNRlabel = new System.Windows.Forms.Label();
            this.timeLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cPanel2 = new CustomPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.BasicNotificationInfoPanel.SuspendLayout();
            this.parametersDetailPanel.SuspendLayout();
            this.parameterDetailsDataTable.SuspendLayout();
            this.parametersListHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxParameter)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxShowProgress)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasicNotificationInfoPanel
            // 
            resources.ApplyResources(this.BasicNotificationInfoPanel, "BasicNotificationInfoPanel");
            this.BasicNotificationInfoPanel.BackColor = System.Drawing.Color.White;
            this.BasicNotificationInfoPanel.Controls.Add(this.parametersDetailPanel);
            this.BasicNotificationInfoPanel.Controls.Add(this.flowLayoutPanel);
            this.BasicNotificationInfoPanel.Controls.Add(this.mainPanel);
            this.BasicNotificationInfoPanel.Name = "BasicNotificationInfoPanel";
            // 
            // parametersDetailPanel
            // 
            resources.ApplyResources(this.parametersDetailPanel, "parametersDetailPanel");
            this.parametersDetailPanel.Controls.Add(this.parameterDetailsDataTable);
            this.parametersDetailPanel.Controls.Add(this.advancedErrorPanel);
            this.parametersDetailPanel.Controls.Add(this.parametersListHeader);
            this.parametersDetailPanel.Name = "parametersDetailPanel";
            // 
            // parameterDetailsDatatable
            // 
            resources.ApplyResources(this.parameterDetailsDataTable, "parameterDetailsDataTable");
            this.parameterDetailsDataTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.parameterDetailsDataTable.Controls.Add(this.parameterListControl);
            this.parameterDetailsDataTable.Name = "parameterDetailsDataTable";
            // 
            // parameterListControl
            // 
            this.parameterListControl.AcknowlodgeDateTime = "";
            resources.ApplyResources(this.parameterListControl, "parameterListControl");
            this.parameterListControl.DataSource = null;
            this.parameterListControl.DisplayAckDetails = false;
            this.parameterListControl.IsAcknowlodge = false;
            this.parameterListControl.Name = "parameterListControl";
            // 
            // advanced error panel
            // 
            this.advancedErrorPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.advancedErrorPanel, "advancedErrorPanel");
            this.advancedErrorPanel.Name = "advancedErrorPanel";
            // 
            // parametersListHeader
            // 
            resources.ApplyResources(this.parametersListHeader, "parametersListHeader");
            this.parametersListHeader.BackColor = System.Drawing.Color.White;
            this.parametersListHeader.Controls.Add(this.lblParameterListHeader);
            this.parametersListHeader.Controls.Add(this.panel2);
            this.parametersListHeader.Controls.Add(this.pictureBoxParameter);
            this.parametersListHeader.Name = "parametersListHeader";
            // 
            // lblParameterListHeader
            // 
            resources.ApplyResources(this.lblParameterListHeader, "lblParameterListHeader");
            this.lblParameterListHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblParameterListHeader.Name = "lblParameterListHeader";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Name = "panel2";
            // 
            // pictureBoxParameter
            // 
            this.pictureBoxParameter.Image = global::DiagnosticPanel.Properties.Resources.Down_Arrow;
            resources.ApplyResources(this.pictureBoxParameter, "pictureBoxParameter");
            this.pictureBoxParameter.Name = "pictureBoxParameter";
            this.pictureBoxParameter.TabStop = false;
            this.pictureBoxParameter.Click += new System.EventHandler(this.pictureBoxParameter_Click);
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.panel4);
            this.mainPanel.Controls.Add(this.lblHeader);
            this.mainPanel.Controls.Add(this.panel1);
            this.mainPanel.Name = "mainPanel";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.picBoxShowProgress);
            this.panel4.Controls.Add(this.tableLayoutPanel1);
            this.panel4.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // picBoxShowProgress
            // 
            this.picBoxShowProgress.Image = global::DiagnosticPanel.Properties.Resources.ProgressRoller;
            resources.ApplyResources(this.picBoxShowProgress, "picBoxShowProgress");
            this.picBoxShowProgress.Name = "picBoxShowProgress";
            this.picBoxShowProgress.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblModule, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.codeLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.descriptionLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.CNRlabel, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.timeLabel, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblModule
            // 
            resources.ApplyResources(this.lblModule, "lblModule");
            this.lblModule.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblModule.Name = "lblModule";
            // 
            // codeLabel
            // 
            resources.ApplyResources(this.codeLabel, "codeLabel");
            this.codeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.codeLabel.Name = "codeLabel";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // CNRlabel
            // 
            resources.ApplyResources(this.CNRlabel, "CNRlabel");
            this.CNRlabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.CNRlabel.Name = "CNRlabel";
            // 
            // timeLabel
            // 
            resources.ApplyResources(this.timeLabel, "timeLabel");
            this.timeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.timeLabel.Name = "timeLabel";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.panel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.lblHeader.Name = "lblHeader";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.panel1.ForeColor = System.Drawing.Color.Black;
            this.panel1.Name = "panel1";
            // 
            // cPanel2
            // 
            this.cPanel2.BorderColor = System.Drawing.Color.Silver;
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // BaseNotificationPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.BasicNotificationInfoPanel);
            this.Name = "BaseNotificationPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.BasicNotificationInfoPanel.ResumeLayout(false);
            this.BasicNotificationInfoPanel.PerformLayout();
            this.parametersDetailPanel.ResumeLayout(false);
            this.parametersDetailPanel.PerformLayout();
            this.parameterDetailsDataTable.ResumeLayout(false);
            this.parameterDetailsDataTable.PerformLayout();
            this.parametersListHeader.ResumeLayout(false);
            this.parametersListHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxParameter)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxShowProgress)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public string Header
        {
            get { return lblHeader.Text; }
            set
            {
                // Setters marshal to the UI thread with BeginInvoke, so a value set from a worker
                // thread is applied asynchronously and an immediate read may still return the old
                // value.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => lblHeader.Text = value));
                }
                else
                {
                    lblHeader.Text = value;
                }
            }
        }

        public Color HeaderForeColor
        {
            get { return lblHeader.ForeColor; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => lblHeader.ForeColor = value));
                }
                else
                {
                    lblHeader.ForeColor = value;
                }
            }
        }

        public string Header2
        {
            get { return lblParameterListHeader.Text; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => lblParameterListHeader.Text = value));
                }
                else
                {
                    lblParameterListHeader.Text = value;
                }
            }
        }

        public bool ParametersDetailsVisibility
        {
            get { return parametersDetailPanel.Visible; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => parametersDetailPanel.Visible = value));
                }
                else
                {
                     parametersDetailPanel.Visible = value;
                }
            }
        }

        public Color Header2ForeColor
        {
            get { return lblParameterListHeader.ForeColor; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => lblParameterListHeader.ForeColor = value));
                }
                else
                {
                    lblParameterListHeader.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// OnSelectionChanged assigns the presenter's table here. Because the setter may be
        /// marshalled, the new rows can appear after the handler returns.
        /// </summary>
        public DataTable ParameterList
        {
            get { return parameterListControl.DataSource; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => parameterListControl.DataSource = value));
                }
                else
                {
                    parameterListControl.DataSource = value;
                }
            }
        }

        /// <summary>
        /// The getter reports the stored flag, not whether the list control still exists.
        /// </summary>
        public bool SupportsParameterList
        {
            set
            {
                UpdateSupportsParameterList(value);
            }

            get
            {
                return isParamListSupported;
            }
        }

        /// <summary>
        /// AddControl sets this true on the first notification, and RemoveControl and ClearControls
        /// set it false when the flow panel empties.
        /// </summary>
        public bool ParameterListVisible
        {
            get { return parameterListControl.Visible; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => parameterListControl.Visible = value));
                }
                else
                {
                    parameterListControl.Visible = value;
                }
            }
        }

        public bool Minimize
        {
            get { return isMinimized; }
            set { isMinimized = value; }
        }

        public Padding NotificationAreaPadding
        {
            get { return flowLayoutPanel.Padding; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => flowLayoutPanel.Padding = value));
                }
                else
                {
                    flowLayoutPanel.Padding = value;
                }
            }
        }

        /// <summary>
        /// Replaces the column heading that the constructor loads from resources.
        /// </summary>
        public string TimeLabel
        {
            get
            {
                return timeLabel.Text;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => timeLabel.Text = value));
                }
                else
                {
                    timeLabel.Text = value;
                }
            }
        }

        /// <summary>
        /// Returns the live list itself, which is null whenever no notifications are shown.
        /// </summary>
        public IList<INotificationControl> NotificationControls
        {
            get { return Notifications; }
        }

        private Size OrginalSize {get; set;}

        public BaseNotificationPanel()
        {
            InitializeComponent();
            // The heading texts must be set after InitializeComponent, because the labels do not
            // exist before it and ApplyResources would otherwise overwrite them.
            codeLabel.Text = Properties.Resources.CODE;
            descriptionLabel.Text = Properties.Resources.DESCRIPTION;
            timeLabel.Text = Properties.Resources.TIME;
            CNRlabel.Text = Properties.Resources.CAUSE_REMEDY;
        }

        public override void BuildLayout(string context)
        {
            // Runs once until DestroyLayout clears isInitialized, so the HandleCreated handler is
            // never attached twice.
            if (!isInitialized)
            {
                base.BuildLayout(context);
                // Double buffering plus user painting reduces flicker when many notification
                // controls repaint during selection changes.
                this.DoubleBuffered = true;
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                UpdateStyles();
                // Keeps the list hidden until AddControl receives its first notification.
                ParameterListVisible = false;
                // Only hides the indicator. A ShowProgress(true) stored before the handle existed
                // is still applied later by the HandleCreated handler.
                picBoxShowProgress.Visible = false;
                // The subclass hook runs before the details toggle and the reselection, so
                // controls it adds can already match lastSelectedControlId.
                InitializePanel();
                // Starts the details area collapsed, because the flag's initial value of true
                // sends the first toggle to the hide branch.
                ToggleParameterDetailsExpansion();
                // Restores the selection saved by DestroyLayout so that a rebuilt layout reselects
                // the notification it last showed. Key 0 is passed, so only a control whose Key is
                // 0 matches.
                if (!string.IsNullOrEmpty(lastSelectedControlId))
                {
                    OnSelectionChanged(lastSelectedControlId, 0);

                }
                // Subscribed after ShowProgress may already have stored a pending state, so the
                // handle creation that follows applies it.
                this.HandleCreated += BaseNotificationPanel_HandleCreated;
                isInitialized = true;
            }
        }

        /// <summary>
        /// Once the handle exists, IsHandleCreated is true, so the replayed call sets the indicator
        /// directly instead of storing the value again.
        /// </summary>
        void BaseNotificationPanel_HandleCreated(object sender, EventArgs e)
        {
            this.ShowProgress(showProgressBeforeHandleCreated);
        }
        #region Overridable Methods
        /// <summary>
        /// Creates the presenter only once. Later calls return the existing one whatever id they
        /// pass, and an empty id with no presenter returns null.
        /// </summary>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            if (null == SketchViewPresenter && !string.IsNullOrEmpty(id))
            {
                SketchViewPresenter = new BaseNotificationPanelPresenter(id, this);
            }
            return SketchViewPresenter;
        }

        /// <summary>
        /// Unhooks HandleCreated and the SelectionChanged handlers and empties the notification
        /// list, then keeps the selected id so the next BuildLayout can reselect it.
        /// </summary>
        public override void DestroyLayout()
        {
            // Unhooked first, so a handle recreated during teardown does not replay a stale
            // progress state.
            this.HandleCreated -= BaseNotificationPanel_HandleCreated;
            isInitialized = false;
            base.DestroyLayout();

            Control.ControlCollection controls = flowLayoutPanel.Controls;
            if (controls.Count > 0)
            {

                foreach (var c in controls)
                {
                    INotificationControl control = c as INotificationControl;
                    if (control != null)
                    {
                        // Unsubscribing before Clear stops the removed controls from calling back
                        // into this panel if they raise SelectionChanged later.
                        control.SelectionChanged -= OnSelectionChanged;
                    }
                }
                flowLayoutPanel.Controls.Clear();
                // Only reached when the flow panel has children. An empty panel leaves
                // Notifications untouched, which may still be null.
                Notifications.Clear();
                Notifications = null;
            }
            if (selectedControl != null)
            {
                if (!string.IsNullOrEmpty(selectedControl.Id))
                {
                    // An empty or null Id keeps whatever id was saved earlier, rather than
                    // overwriting it.
                    lastSelectedControlId = selectedControl.Id;
                }
            }
        }

        /// <summary>
        /// Override to give preferences.
        /// </summary>
        protected virtual void InitializePanel()
        {

        }

        /// <summary>
        /// Safe to call at any time. Before the handle exists the value is only stored, and from
        /// another thread it is marshalled to the UI thread.
        /// </summary>
        public void ShowProgress(bool show)
        {
            if (!this.IsHandleCreated)
            {
                this.showProgressBeforeHandleCreated = show;
                return;
            }
            if (this.InvokeRequired)
            {
                // Posts a call back to this same method, which then passes the handle check and
                // takes the direct branch on the UI thread.
                this.BeginInvoke(new MethodInvoker(() => ShowProgress(show)));
            }
            else
            {
                picBoxShowProgress.Visible = show;
            }
        }

        /// <summary>
        /// Fetches the cause text synchronously through the presenter and shows it as a tooltip
        /// anchored to the hovered picture box for 5000 milliseconds.
        /// </summary>
        private void OnProbableCauseMouseHovered(PictureBox probableCausePictureBox,string id)
        {
            string probableCauseResult = (SketchViewPresenter as BaseNotificationPanelPresenter).GetProbableCause(id);
            toolTip1.Show(probableCauseResult, probableCausePictureBox, 5000);            
        }
        /// <summary>
        /// Base implementation does nothing. buttonAdvError_Click is the only caller in this class.
        /// </summary>
        protected virtual void UploadFaultContextData()
        {

        }

        /// <summary>
        /// Every added control is marked Selected, so the most recently added one ends up as the
        /// selection through the SelectionChanged handler. Non-Control objects are ignored and the
        /// method still returns true.
        /// </summary>
        protected virtual bool AddControl(INotificationControl control)
        {
            // Suspending layout on this panel batches the flow panel's re-layout into one pass at
            // ResumeLayout.
            SuspendLayout();
            Control editor = control as Control;
            if (editor != null)
            {
                flowLayoutPanel.Controls.Add(editor);
                control.SelectionChanged += OnSelectionChanged;
                control.ProbableCauseMouseHovered += OnProbableCauseMouseHovered;
                // The list is created lazily on the first notification. The parameter list is
                // shown at the same time and hidden again when the last notification is removed.
                if (null == Notifications)
                {
                    Notifications = new List<INotificationControl>();
                    ParameterListVisible = true;
                }
                Notifications.Add(control);
                // Marked only after the control is in both the flow panel and the list, so the
                // selection handler can find it by Id and Key.
                control.Selected = true;
            }
            ResumeLayout();
            // The result is true in every case, including when the argument is not a Control.
            return true;
        }

        /// <summary>
        /// Add a collection of controls to flow layout panel.
        /// </summary>
        /// <param name="controlsCollection">NotificationControl list.</param>
        protected virtual void AddControls(List<INotificationControl> controlsCollection)
        {
            // Each item gets the same wiring as in AddControl, and items that are not Controls are
            // skipped without notice. For a list of A, B and C, each is marked Selected in turn,
            // so C is the last one selected.
            SuspendLayout();
            foreach (INotificationControl p in controlsCollection)
            {
                Control editor = p as Control;
                if (editor != null)
                {
                    flowLayoutPanel.Controls.Add(editor);
                    p.SelectionChanged += OnSelectionChanged;
                    p.ProbableCauseMouseHovered += OnProbableCauseMouseHovered;
                    if (null == Notifications)
                    {
                        Notifications = new List<INotificationControl>();
                        ParameterListVisible = true;
                    }
                    Notifications.Add(p);
                    p.Selected = true;
                }
            }
            ResumeLayout();
        }

        /// <summary>
        /// Removes the first control whose Id matches. It reselects child index 0 when others
        /// remain, and hides the parameter list and drops the list when none remain.
        /// </summary>
        protected virtual void RemoveControl(string id)
        {
            Control.ControlCollection controls = flowLayoutPanel.Controls;
            SuspendLayout();
            // An empty id or an empty flow panel returns without any change, apart from the
            // suspend and resume pair.
            if (!string.IsNullOrEmpty(id) && (flowLayoutPanel.Controls.Count != 0))
            {
                // Stays -1 when no child has the id, which skips the removal and the reselection
                // below.
                int index = -1;
                foreach (var item in controls)
                {
                    INotificationControl notification = item as INotificationControl;
                    if (notification != null)
                    {
                        if (notification.Id == id)
                        {
                            // The index is recorded first and the removal happens after the loop,
                            // so the control collection is not modified while it is being
                            // enumerated.
                            index = flowLayoutPanel.Controls.GetChildIndex(notification as Control);
                            // The list, unlike the control collection, can be changed inside the
                            // loop because the loop enumerates only the controls.
                            Notifications.Remove(notification);
                            break;
                        }
                    }
                }
                if (index != -1)
                {
                    // Removes only the first match. A second control with the same Id but another
                    // Key stays.
                    flowLayoutPanel.Controls.RemoveAt(index);
                    if (flowLayoutPanel.Controls.Count == 0)
                    {
                        ParameterListVisible = false;
                        Notifications.Clear();
                        // Dropping the list here keeps the rule that Notifications is null
                        // whenever the flow panel is empty.
                        Notifications = null;
                    }
                    else
                    {
                        // Reselects child index 0. ControlCollection.Add appends, so this is the
                        // earliest-added remaining control unless child indexes were changed
                        // elsewhere.
                        SelectMostRecentNotification();
                    }
                }
            }
            ResumeLayout();
        }

        /// <summary>
        /// Unlike DestroyLayout, this neither unsubscribes the controls' handlers nor saves the
        /// selected id.
        /// </summary>
        public void ClearControls()
        {
            if (flowLayoutPanel.Controls.Count != 0)
            {
                Notifications.Clear();
                ParameterListVisible = false;
                Notifications = null;
                SuspendLayout();
                // Layout is suspended only around the control removal, after the list has already
                // been dropped.
                flowLayoutPanel.Controls.Clear();
                ResumeLayout();
            }

        }

        /// <summary>
        /// Selects the control at child index 0. If that child is not an INotificationControl,
        /// nothing is selected.
        /// </summary>
        protected virtual void SelectMostRecentNotification()
        {
            if (flowLayoutPanel.Controls.Count != 0)
            {
                // Scans the whole collection to find the child whose index is 0, and stops at the
                // first such child.
                foreach (Control c in flowLayoutPanel.Controls)
                {
                    if ((c != null) && flowLayoutPanel.Controls.GetChildIndex(c) == 0)
                    {
                        INotificationControl notification = c as INotificationControl;
                        if (notification == null)
                        {
                            break;
                        }
                        notification.Selected = true;
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Changes notification area appearance & display parameter list when a notification is selected. Handles background changes.
        /// </summary>
        private void OnSelectionChanged(string id, int controlId)
        {
            // Matching needs both values. For example, with two controls sharing Id "X" with Keys
            // 0 and 1, the event ("X", 1) highlights only the Key 1 control and clears Selected on
            // the other.
            Control.ControlCollection l = flowLayoutPanel.Controls;
            if (l.Count > 0)
            {
                foreach (Control item in l)
                {
                    INotificationControl c = item as INotificationControl;
                    if (c != null)
                    {
                        if (c.Id == id && c.Key == controlId)
                        {
                            selectedControl = c;
                            c.HighLightColor = Color.WhiteSmoke;
                        }
                        else
                        {
                            c.HighLightColor = Color.White;
                            // Clearing Selected on every non-matching control keeps at most the
                            // matched controls marked as selected.
                            c.Selected = false;
                        }
                        // Forces a repaint so the new highlight colour shows at once.
                        item.Invalidate();
                    }
                }
                (base.SketchViewPresenter as BaseNotificationPanelPresenter).GetProbableCause(id);
                (base.SketchViewPresenter as BaseNotificationPanelPresenter).GetTroubleshootInfo(id);              
                // This runs whenever the flow panel has children, even if no child matched.
                // Together with the two lookups above, whose results are discarded, each selection
                // makes three synchronous presenter requests.
                var dataTable = (SketchViewPresenter as BaseNotificationPanelPresenter).GetNotificationContextParameters(id, controlId);
                // A null table keeps the previous parameter rows on screen instead of clearing
                // them.
                if (dataTable != null)
                {
                    ParameterList = dataTable;
                }
            }
        }

        /// <summary>
        /// Only a false value takes effect. It disposes the parameter list control, which is
        /// irreversible, so passing true afterwards restores nothing.
        /// </summary>
        private void UpdateSupportsParameterList(bool paramListSupported)
        {
            // Re-entered on the UI thread, because disposing and clearing child controls must
            // happen on the thread that owns them.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateSupportsParameterList(paramListSupported)));
            }
            else
            {
                if (!paramListSupported)
                {
                    parameterListControl.Dispose();
                    // Clears every child of the details panel, so the header, the arrow and the
                    // advanced error panel are removed along with the table.
                    parametersDetailPanel.Controls.Clear();
                    isParamListSupported = false;
                }
            }
        }

        /// <summary>
        /// Assumes every child is an INotificationControl. A different child type yields null and
        /// the Key access throws.
        /// </summary>
        public void HighlightFirstFault()
        {
            // Every child whose Key is 0 gets a red border, not only the first one, and this
            // method never resets a border it has set.
            foreach (var c in flowLayoutPanel.Controls)
            {
                var notficationControl = c as INotificationControl;
                if (notficationControl.Key == 0)
                {
                    notficationControl.BorderColor = Color.Red;
                }
            }
        }
        private void pictureBoxParameter_Click(object sender, EventArgs e)
        {
            this.ToggleParameterDetailsExpansion();
        }
        /// <summary>
        /// Shows or hides the table and the advanced error panel together and swaps the arrow image
        /// to match.
        /// </summary>
        private void ToggleParameterDetailsExpansion()
        {
            if (!_isParameterDetailsMinimized)
            {
                // The chained assignment sets the flag and both panels to the same value, so after
                // this branch the flag reads false when details are shown, and the next toggle
                // hides them.
                _isParameterDetailsMinimized = parameterDetailsDataTable.Visible = advancedErrorPanel.Visible = true; 
                // Up arrow while the details are shown and down arrow while hidden, matching the
                // down arrow the designer sets at start.
                pictureBoxParameter.Image = Properties.Resources.Up_Arrow;
            }
            else
            {
                _isParameterDetailsMinimized = parameterDetailsDataTable.Visible = advancedErrorPanel.Visible = false;
                pictureBoxParameter.Image = Properties.Resources.Down_Arrow;
            }
        }
        /// <summary>
        /// Forwards the click to the overridable UploadFaultContextData hook.
        /// </summary>
        private void buttonAdvError_Click(object sender, EventArgs e)
        {
            UploadFaultContextData();
        }
        #endregion
    }
}
