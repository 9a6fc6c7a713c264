using System;
using System.Drawing;
using System.Windows.Forms;

namespace DiagnosticPanel.Panels
{
    public partial class CurrentFaultControl : UserControl, INotificationControl
    {
        private bool isSelected = false;
        private int faultControlId;

        public CurrentFaultControl(int faultControlId)
        {
            InitializeComponent();
            FaultControlId = faultControlId;
        }

        public CurrentFaultControl()
        {
            // FaultControlId stays 0 unless it is set later.
            InitializeComponent();
        }

        /// <summary>
        /// This is used to represent identifier for notification control.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// This used to represent High light color for the notification message
        /// </summary>
        public Color HighLightColor { get; set; }

        /// <summary>
        /// This is used to represent Border color for the notification message
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// Unique value to dictionary containing all user control
        /// </summary>
        public int Key { get; set; }

        /// <summary>
        /// This is a boolean property to represent the Selected State
        /// </summary>
        public bool Selected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                // Only a change to true raises the event, and it is raised again each time true is
                // set. Clearing the selection raises nothing.
                if (isSelected)
                {
                    RaiseControlSelectedChanged();
                }               
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Puts this card above its sibling controls in the z-order when it first loads.
            this.BringToFront();
        }

        /// <summary>
        /// Short Name to be displayed on the user control
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string Code
        {
            get { return lblCode.Text; }
            // Null becomes empty, so the label never holds null. LongLabel and TimeStamp follow
            // the same rule.
            set { lblCode.Text = value != null ? value : string.Empty; }
        }

        [System.ComponentModel.Browsable(true)]
        public string LongLabel
        {
            get { return lblAlarmDesc.Text; }
            set { lblAlarmDesc.Text = value != null ? value : string.Empty; }
        }

        [System.ComponentModel.Browsable(true)]
        public string TimeStamp
        {
            get { return lblTimeStamp.Text; }
            set { lblTimeStamp.Text = value != null ? value : string.Empty; }
        }

        /// <summary>
        /// Display values of the control on the UI.
        /// <param name="code">Code of the fault</param>
        /// <param name="longLabel">Description of the fault</param>
        /// <param name="timestamp">Timestamp when this fault occurred latest</param>        
        /// </summary>
        public void UpdateControl(string code, string longLabel, string timestamp)
        {            
            // BeginInvoke queues the same call on the UI thread and returns without waiting, so
            // the caller never blocks and the labels change later. The re-entered call then passes
            // this check and sets the values.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    UpdateControl(code, longLabel, timestamp);
                }));
                return;
            }
            // Id takes the fault code, so SelectionChanged reports the code as the id.
            Id = code;
            Code = code;
            LongLabel = longLabel;
            TimeStamp = timestamp;            
        }

        public bool ShowCurrentFault
        {
            get { return Visible; }
            set { Visible = value; }
        }       
               
        public int FaultControlId
        {
            get
            {
                return faultControlId;
            }
            set
            {
                faultControlId = value;
            }
        }
               
        private void RaiseControlSelectedChanged()
        {
            // Nothing is raised when no listener is attached.
            if (SelectionChanged != null)
            {
                SelectionChanged(Id, FaultControlId);
            }           
        }
        
        public event SelectionChange SelectionChanged;
        public event ProbableCauseMouseHover ProbableCauseMouseHovered;
    }
}
