using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalvoNo.Properties;
using DiagnosticPanel.Panels;
using GUILibrary.Controls.WindowsForms.CollapsablePanel;

namespace DalvoNo.Diagnostic
{
    /// <summary>
    /// UserControl to display single CurrentEvent/AlarmHistoryEvent.
    /// </summary>
    public class FaultControl : UserControl, INotificationControl
    {
        #region Private Fields

        /// <summary>
        /// Flag indicating if the control is selected.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// Id of the fault control.
        /// </summary>
        private int faultControlId;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private CustomPanel cPnlSingleAlarm;
        private Label labelErrorDetail;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblModule;
        private PictureBox pbLastError;
        private Label lblEvent;
        private Label lblCode;
        private Label lbLongLabel;
        private Label lbTimeStamp;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FaultControl" /> class.
        /// </summary>
        public FaultControl(int faultId)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint |
                            ControlStyles.AllPaintingInWmPaint |
                            ControlStyles.OptimizedDoubleBuffer, true);

            // UpdateStyles makes the style bits set above take effect.
            this.UpdateStyles();

            // FaultControlId is passed back with every SelectionChanged event, so callers can tell
            // rows apart by it.
            this.FaultControlId = faultId;
        }

        #endregion

        #region Public Event Delegates

        /// <summary>
        /// This event triggers on Control Selection changes.
        /// </summary>
        public event SelectionChange SelectionChanged;

        /// <summary>
        /// This event triggers on Probable Cause mouse hover.
        /// </summary>
        public event ProbableCauseMouseHover ProbableCauseMouseHovered;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Brings the control to front when it is loaded.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each row is placed in front of its sibling controls when it is first loaded.
            this.BringToFront();
        }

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

        #endregion

        #region Public Properties
        /// <summary>
        /// Fault Key
        /// </summary>
        public int Key { get; set; }

        /// <summary>
        /// Gets or sets The colour to highlight the control in.  This is used to denote that an error is the active error within the engine/machine. 
        /// </summary>
        public Color HighLightColor
        {
            // Reads and writes the same BackColor as BackHighlightColor, so selecting or
            // deselecting the row overwrites a highlight set here.
            get { return cPnlSingleAlarm.BackColor; }
            set
            {
                // A set from another thread is queued with BeginInvoke, so reading the property
                // right afterwards may still return the old colour.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => cPnlSingleAlarm.BackColor = value));
                    return;
                }
                cPnlSingleAlarm.BackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the highlighted border colour.
        /// </summary>
        public Color BorderColor
        {
            get { return cPnlSingleAlarm.BorderColor; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => cPnlSingleAlarm.BorderColor = value));
                    return;
                }
                cPnlSingleAlarm.BorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Control is selected/clicked.
        /// </summary>
        public bool Selected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                // Setting true paints Silver and raises SelectionChanged every time, even if the
                // row is already selected. Setting false only paints White and raises no event.
                this.isSelected = value;
                if (this.isSelected)
                {
                    BackHighlightColor = Color.Silver;
                    RaiseControlSelectedChanged();
                }
                else
                    BackHighlightColor = Color.White;
            }
        }
               
        /// <summary>
        /// Gets or sets the datasource Id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        ///     Gets or sets the error code for the control.
        /// </summary>
        [Browsable(true)]
        public string Event
        {
            get { return this.lblEvent.Text; }
            private set
            {
                // Null is shown as an empty label. The setter is private, so these text values
                // change only through UpdateControl.
                this.lblEvent.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        ///     Gets or sets the Code for the control.
        /// </summary>
        [Browsable(true)]
        public string Code
        {
            get { return this.lblCode.Text; }
            private set
            {
                this.lblCode.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        ///     Gets or sets the longlabel for the control.
        /// </summary>
        [Browsable(true)]
        public string LongLabel
        {
            get { return this.lbLongLabel.Text; }
            private set
            {
                this.lbLongLabel.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        ///     Gets or sets the timestamp for the control.
        /// </summary>
        [Browsable(true)]
        public string TimeStamp
        {
            get { return this.lbTimeStamp.Text; }
            private set
            {
                this.lbTimeStamp.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        ///     Gets or sets the Error Details/Description for the control.
        /// </summary>
        [Browsable(true)]
        public string ErrorDetails
        {
            get { return this.labelErrorDetail.Text; }
            private set
            {
                this.labelErrorDetail.Text = value ?? string.Empty;
            }
        }    

        /// <summary>
        ///     Gets and sets the pane (backhighlight) color
        /// </summary>
        public Color BackHighlightColor
        {
            get { return this.cPnlSingleAlarm.BackColor; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => cPnlSingleAlarm.BackColor = value));
                    return;
                }
                cPnlSingleAlarm.BackColor = value;
            }
        }

        public int FaultControlId
        {
            get { return faultControlId; }
            set { faultControlId = value; }
        }

        #endregion

        #region Private Events

        /// <summary>
        /// Signals that the control has been clicked.
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Event</param>
        private void ControlClicked(object sender, EventArgs e)
        {
            // Clicks on the panel, the table and each text label all select the row. lblModule,
            // labelErrorDetail and the picture box have no click handler.
            Selected = true;
        }

        /// <summary>
        /// Signals that the control has been clicked.
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Event</param>
        private void cPanel1_Click(object sender, EventArgs e)
        {
            Selected = true;
        }

        /// <summary>
        /// Signals that the control has been clicked.
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Event</param>
        private void tableLayoutPanel_Click(object sender, EventArgs e)
        {
            Selected = true;
        }

        /// <summary>
        /// lbTimeStamp click event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void lbTimeStamp_Click(object sender, EventArgs e)
        {
            Selected = true;
        }

        /// <summary>
        /// lbLongLabel click event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void lbLongLabel_Click(object sender, EventArgs e)
        {
            Selected = true;
        }

        /// <summary>
        /// lblCode click event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void lblCode_Click_1(object sender, EventArgs e)
        {
            Selected = true;
        }

        /// <summary>
        /// lblEvent click event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void lblEvent_Click(object sender, EventArgs e)
        {
            Selected = true;
        }

        /// <summary>
        /// Signals that the control has been selected.
        /// </summary>
        private void RaiseControlSelectedChanged()
        {
            // The null check covers the case of no subscribers. The arguments are Id, which
            // UpdateControl fills from the code, and FaultControlId.
            if (SelectionChanged != null)
            {
                SelectionChanged(this.Id, FaultControlId);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the controls with the error data.
        /// </summary>
        /// <param name="id"> The Id to be updated.</param>
        /// <param name="code">The Event code to be updated.</param>
        /// <param name="longLabel">The longlabel to be updated.</param>
        /// <param name="timeStamp">The timestamp to be updated.</param>
        public void UpdateControl(string id, string code, string longLabel, string timeStamp)
        {
            // Off the UI thread the update is queued, so the labels may change after this call
            // returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateControl(id, code, longLabel, timeStamp)));
                return;
            }
            // Id takes the code argument, while Key and Event take the id argument.
            Id = code;
            // Convert.ToInt32 turns "42" into 42 and null into 0. A non-numeric string such as
            // "A1" throws FormatException, which leaves Id already set and every label unchanged.
            this.Key = Convert.ToInt32(id);
            // An id of "0" blanks the Event column and shows the ActiveError text in
            // labelErrorDetail. Any other id is shown as the event, and the detail label is
            // hidden.
            if (id == "0")
            {
                Event = string.Empty;
                ErrorDetails = Resources.ActiveError; 
                labelErrorDetail.Visible = true;
            }
            else 
            {
                Event = id;
                ErrorDetails = string.Empty; 
                labelErrorDetail.Visible = false; 
            }           
            Code = code;            
            LongLabel = longLabel;
            TimeStamp = timeStamp;
        }

        #endregion

        #region ToolTip Events

        private void pbLastError_MouseHover(object sender, EventArgs e)
        {
            if (ProbableCauseMouseHovered != null)
            {
                // Passes the picture box and Id, which holds the code. The hover is raised only
                // from the picture box.
                ProbableCauseMouseHovered(this.pbLastError, this.Id);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FaultControl));
            this.cPnlSingleAlarm = new CustomPanel();
            this.labelErrorDetail = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblModule = new Label();
            this.pbLastError = new PictureBox();
            this.lblEvent = new Label();
            this.lblCode = new Label();
            this.lbLongLabel = new Label();
            this.lbTimeStamp = new Label();
            this.cPnlSingleAlarm.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pbLastError)).BeginInit();
            this.SuspendLayout();
            // 
            // cPnlSingleAlarm
            // 
            this.cPnlSingleAlarm.BackColor = Color.White;
            this.cPnlSingleAlarm.BorderColor = Color.DarkGray;
            this.cPnlSingleAlarm.BorderStyle = BorderStyle.FixedSingle;
            this.cPnlSingleAlarm.Controls.Add(this.tableLayoutPanel1);
            this.cPnlSingleAlarm.Curvature = 3;
            resources.ApplyResources(this.cPnlSingleAlarm, "cPnlSingleAlarm");
            this.cPnlSingleAlarm.Name = "cPnlSingleAlarm";
            this.cPnlSingleAlarm.Click += new EventHandler(this.cPanel1_Click);
            // 
            // labelErrorDetail
            // 
            resources.ApplyResources(this.labelErrorDetail, "labelErrorDetail");
            this.labelErrorDetail.ForeColor = Color.DarkRed;
            this.labelErrorDetail.Name = "labelErrorDetail";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblModule, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbLastError, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblEvent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCode, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbLongLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbTimeStamp, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Click += new EventHandler(this.tableLayoutPanel_Click);
            // 
            // lblModule
            // 
            resources.ApplyResources(this.lblModule, "lblModule");
            this.lblModule.Name = "lblModule";
            // 
            // pbLastError
            // 
            this.pbLastError.BackColor = Color.Transparent;
            resources.ApplyResources(this.pbLastError, "pbLastError");
            this.pbLastError.Name = "pbLastError";
            this.pbLastError.TabStop = false;
            this.pbLastError.Tag = "";
            this.pbLastError.MouseHover += new EventHandler(this.pbLastError_MouseHover);
            // 
            // lblEvent
            // 
            resources.ApplyResources(this.lblEvent, "lblEvent");
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.Click += new EventHandler(this.lblEvent_Click);
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.Name = "lblCode";
            this.lblCode.Click += new EventHandler(this.lblCode_Click_1);
            // 
            // lbLongLabel
            // 
            this.lbLongLabel.AutoEllipsis = true;
            resources.ApplyResources(this.lbLongLabel, "lbLongLabel");
            this.lbLongLabel.Name = "lbLongLabel";
            this.lbLongLabel.Click += new EventHandler(this.lbLongLabel_Click);
            // 
            // lbTimeStamp
            // 
            resources.ApplyResources(this.lbTimeStamp, "lbTimeStamp");
            this.lbTimeStamp.Name = "lbTimeStamp";
            this.lbTimeStamp.Click += new EventHandler(this.lbTimeStamp_Click);
            // 
            // FaultControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.White;
            this.Controls.Add(this.labelErrorDetail);
            this.Controls.Add(this.cPnlSingleAlarm);
            resources.ApplyResources(this, "$this");
            this.Name = "FaultControl";
            this.cPnlSingleAlarm.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pbLastError)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
