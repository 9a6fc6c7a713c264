/*
 * Shows one alarm as a single row inside a bordered panel: the code, long label and timestamp sit
 * in table columns 0 to 2, with an information icon at column 4. UpdateControl fills the text, and
 * it and most property setters move their work onto the UI thread with BeginInvoke when called
 * from another thread. Clicking the table or one of the wired labels sets Selected to true, which
 * turns the background silver and raises SelectionChanged with Id and AlarmControlId. Hovering
 * over the icon raises ProbableCauseMouseHovered instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiagnosticPanel.Panels
{
    public partial class CurrentAlarmControl : UserControl, INotificationControl
    {
        /// <summary>
        /// Backing field for Selected; nothing else writes it.
        /// </summary>
        bool isSelected;

        /// <summary>
        /// Raised only when Selected is set to true, and again on every such assignment, even if
        /// the row was already selected.
        /// </summary>
        public event SelectionChange SelectionChanged;
        public event ProbableCauseMouseHover ProbableCauseMouseHovered;
        
        public CurrentAlarmControl()
        {
            InitializeComponent();
            // These styles make all painting happen in WM_PAINT into an off-screen buffer, which
            // cuts flicker when rows repaint.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint
               | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, which leaves AlarmControlId at 0.
        /// </summary>
        public CurrentAlarmControl(int alarmId)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint
               | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            AlarmControlId = alarmId;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Moves this control to the top of its parent's z-order once it loads.
            this.BringToFront();
        }



        #region Properties

        public string Id { get; set; }

        /// <summary>
        /// Reads and writes the same panel colour as BackHighlightColor, so a later change to
        /// Selected overwrites whatever was set here.
        /// </summary>
        public Color HighLightColor
        {
            get
            {
                return this.cPnlSingleAlarm.BackColor;
            }
            set
            {
                // Off the UI thread the assignment is only queued and the setter returns at once,
                // so a getter called straight after may still return the old colour.
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.cPnlSingleAlarm.BackColor = value;
                    }));
                    return;
                }
                this.cPnlSingleAlarm.BackColor = value;
            }
        }

        public Color BorderColor { get; set; }
        public int Key { get; set; }

        public bool Selected
        {
            get { return isSelected; }
            // True gives silver and raises the event; false gives white and raises nothing.
            set 
            {
                isSelected = value;
                if (isSelected)
                {
                    this.BackHighlightColor = Color.Silver;
                    RaiseControlSelectedChanged();
                }
                else
                {
                    this.BackHighlightColor = Color.White;
                }
            }
        }

        [Browsable(true)]
        public string Code
        {
            get { return this.lblCode.Text; }
            // A null becomes an empty string. The setter is private, so only UpdateControl changes
            // the text.
            private set { this.lblCode.Text = value ?? String.Empty; }
        }

        [Browsable(true)]
        public string LongLabel
        {
            get { return this.lblLongLabel.Text; }
            private set { this.lblLongLabel.Text = value ?? String.Empty; }
        }

        [Browsable(true)]
        public string TimeStamp
        {
            get { return this.lblTimeStamp.Text; }
            private set { this.lblTimeStamp.Text = value ?? String.Empty; }
        }

        [Browsable(true)]
        public float CodeLabelWidth
        {
            // Columns follow the designer's Controls.Add order: 0 is the code, 1 the long label, 2
            // the timestamp. Whether Width means pixels or a percentage depends on each style's
            // SizeType, which is set in the resources.
            get { return this.tableLayoutPanel.ColumnStyles[0].Width; }
            set 
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.tableLayoutPanel.ColumnStyles[0].Width = value;
                    }));
                    return;
                }
                this.tableLayoutPanel.ColumnStyles[0].Width = value;
            }
        }

        [Browsable(true)]
        public float LongLabelWidth
        {
            get { return this.tableLayoutPanel.ColumnStyles[1].Width; }
            set 
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.tableLayoutPanel.ColumnStyles[1].Width = value;
                    }));
                    return;
                }
                this.tableLayoutPanel.ColumnStyles[1].Width = value;
            }
        }

        [Browsable(true)]
        public float DateLabelWidth
        {
            get { return this.tableLayoutPanel.ColumnStyles[2].Width; }
            set 
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.tableLayoutPanel.ColumnStyles[2].Width = value;
                    }));
                    return;
                }
                this.tableLayoutPanel.ColumnStyles[2].Width = value;
            }
        }

        public Color BackHighlightColor
        {
            get
            {
                return this.cPnlSingleAlarm.BackColor;
            }
            set
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.cPnlSingleAlarm.BackColor = value;
                    }));
                    return;
                }
                this.cPnlSingleAlarm.BackColor = value;
            }
        }

        public int AlarmControlId
        {
            get { return alarmControlId; }
            set { alarmControlId = value; }
        }

        int alarmControlId;

        #endregion

        #region Methods

        /// <summary>
        /// Off the UI thread it queues a call to itself and returns before the labels change; that
        /// queued run passes the InvokeRequired check and sets the fields.
        /// </summary>
        public void UpdateControl(String id, String code, String longLabel, String date, String timestamp)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    UpdateControl(id, code, longLabel, date, timestamp);
                }));
                return;
            }
            this.Id = id;
            this.Code = code;
            this.LongLabel = longLabel;
            // An empty timestamp gives empty text whatever the date is. Otherwise a non-empty date
            // is prefixed with one space, so date "D" and timestamp "T" give "D T", and a missing
            // date leaves "T" alone.
            if (String.IsNullOrEmpty(timestamp))
            {
               timestamp=string.Empty;

            }
            else
            {
               if (!String.IsNullOrEmpty(date))
               {
                  timestamp = date + " " + timestamp;
               }
            }
            this.TimeStamp = timestamp;    
        }
       

        private void pictureBox1_Click(object sender, EventArgs e)
        {
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {

        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {

        }

        private void CurrentAlarmControl_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void ControlClicked(object sender, EventArgs e)
        {
            this.Selected = true; 
        }

        private void cPanel1_Click(object sender, EventArgs e)
        {
            this.Selected = true;
        }

        /// <summary>
        /// Each click handler sets Selected to true, so a click on any wired part of the row
        /// selects it and raises SelectionChanged.
        /// </summary>
        private void tableLayoutPanel_Click(object sender, EventArgs e)
        {
            this.Selected = true;
        }

        private void lblCode_Click(object sender, EventArgs e)
        {
            this.Selected = true;
        }

        private void lblAlarmDesc_Click(object sender, EventArgs e)
        {
            this.Selected = true;
        }

        private void lblDate_Click(object sender, EventArgs e)
        {
            this.Selected = true;
        }

        private void lblTimeStamp_Click(object sender, EventArgs e)
        {
            this.Selected = true;
        }

        /// <summary>
        /// With no subscribers nothing happens. Id is null until UpdateControl has run.
        /// </summary>
        private void RaiseControlSelectedChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this.Id,this.AlarmControlId);
            }
        }


        #endregion

        

        /// <summary>
        /// Passes the picture box itself and the row's Id, so a handler knows both which icon was
        /// hovered and which alarm it belongs to.
        /// </summary>
        private void picBoxProbableCause_MouseHover(object sender, EventArgs e)
        {
            if (ProbableCauseMouseHovered != null)
            {
                ProbableCauseMouseHovered(this.picBoxProbableCause, this.Id);
            }
        }
    }
}
