/*
 * Shows a status label and an assignment label in a flow layout panel, and exposes their text,
 * colors, alignment, size, border, image and visibility as properties of the user control. Color,
 * text and alignment setters go through private Set methods. When one is called off the UI thread
 * after the handle exists, it posts itself back with BeginInvoke and returns, so a getter read
 * right after a set can still return the old value. Size, border and image setters write the
 * labels directly. The visibility setters discard off-thread calls instead of posting them.
 */
using System.ComponentModel;
using System.Drawing;
using CommonDtmShared;
using SafetyModule = CommonDtmShared.SafetyModule;
using System.Windows.Forms;

namespace CommonSafetyControls
{
    public partial class SafetyAssignmentControl : UserControl
    {
        /// <summary>
        /// Delegate types matching the private setters; the constructor binds one field of each
        /// type, declared in the designer partial, to its setter.
        /// </summary>
        private delegate void SetStatusForeColorDelegate(Color color);
        private delegate void SetAssignmentForeColorDelegate(Color color);

        private delegate void SetStatusBackColorDelegate(Color color);
        private delegate void SetAssignmentBackColorDelegate(Color color);

        private delegate void SetAlignmentDelegate(Label label,  ContentAlignment contentAlignment);

        private delegate void SetStatusTextDelegate(string statusAssignedText);
        private delegate void SetAssignmentTextDelegate(string assignedDescription);

        [Browsable(true)]
        public Color StatusForeColor
        {
            get { return lblStatus.ForeColor; }
            set { SetStatusForeColor(value);}
        }

        [Browsable(true)]
        public Color StatusBackColor
        {
            get { return lblStatus.BackColor; }
            set { SetStatusBackColor(value); }
        }

        /// <summary>
        /// Write-only, with no getter: it picks a preset back and fore color pair for the status
        /// label from the enum. It overwrites both StatusBackColor and StatusForeColor, so
        /// whichever of these is set last wins.
        /// </summary>
        [Browsable(true), DefaultValue(SafetyModule.DisplayConfiguredStatus.Front)]
        public SafetyModule.DisplayConfiguredStatus StatusSIO_BackColor
        {
            set { SetStatusLabelBackColor(lblStatus, value); }
        }

        [Browsable(true)]
        public Color AssignmentForeColor
        {
            get{return lblStatusAssignment.ForeColor;} 
            set { SetAssignmentForeColor(value); }
        }

        [Browsable(true)]
        public Color AssignmentBackColor
        {
            get { return lblStatusAssignment.BackColor; }
            set { SetAssignmentBackColor(value); }
        }

        [Browsable(true)]
        public string StatusText
        {
            get { return lblStatus.Text; }
            set { SetStatusText(value); }
        }

        [Browsable(true)]
        public string AssignmentDescription
        {
            get{return lblStatusAssignment.Text;}
            set { SetAssignmentDescription(value); }
        }

        /// <summary>
        /// Write-only; Zoom scales the bitmap to fit the status label while keeping its aspect
        /// ratio, and AssignmentBackGroundImage below does the same for the other label.
        /// </summary>
        public Bitmap StatusBackGroundImage
        {
            set
            {
                lblStatus.BackgroundImage = value;
                lblStatus.BackgroundImageLayout = ImageLayout.Zoom;
            }
        }

        public Bitmap AssignmentBackGroundImage
        {
            set
            {
                lblStatusAssignment.BackgroundImage = value;
                lblStatusAssignment.BackgroundImageLayout = ImageLayout.Zoom;
            }
        }

        /// <summary>
        /// Returns the inner label's Name, which InitializeComponent sets to the field name, not
        /// any text shown to the user.
        /// </summary>
        public string LabelStatusName
        {
            get { return lblStatus.Name; }
        }

        public string LabelAssignmentName
        {
            get { return lblStatusAssignment.Name; }
        }

        /// <summary>
        /// The border style, width and height setters below assign the label directly with no
        /// thread check, unlike the color and text setters.
        /// </summary>
        public BorderStyle AssignmentBorderStyle
        {
            get { return lblStatusAssignment.BorderStyle; }
            set { lblStatusAssignment.BorderStyle = value; }
        }

        public BorderStyle StatusBorderStyle
        {
            get { return lblStatus.BorderStyle; }
            set { lblStatus.BorderStyle = value; }
        }

        public int StatusLabelWidth
        {
            get {return lblStatus.Width; }
            set {lblStatus.Width = value; }
        }

        public int AssignmentLabelWidth
        {
            get { return lblStatusAssignment.Width; }
            set { lblStatusAssignment.Width = value; }
        }

        public int StatusLabelHeight
        {
            get { return lblStatus.Height; }
            set { lblStatus.Height = value; }
        }

        public int AssignmentLabelHeight
        {
            get { return lblStatusAssignment.Height; }
            set { lblStatusAssignment.Height = value; }
        }

        /// <summary>
        /// Text alignment goes through SetAlignment, which takes the target label as a parameter so
        /// one method serves both labels.
        /// </summary>
        public ContentAlignment StatusLabelTextAlign
        {
            get { return lblStatus.TextAlign; }
            set { SetAlignment(lblStatus, value); }
        }

        public ContentAlignment AssignmentDescTextAlign
        {
            get { return lblStatusAssignment.TextAlign; }
            set { SetAlignment(lblStatusAssignment, value); }
        }

        public bool StatusLabelVisible
        {
            get { return lblStatus.Visible;  }
            set 
            {
                // The setter returns without effect when called off the UI thread, so a background
                // caller's value is lost rather than posted; the getter has no such check.
                if (lblStatus.InvokeRequired)
                    return;
                lblStatus.Visible = value; 
            }
        }

        public bool AssignmentLabelVisible
        {
            get { return lblStatusAssignment.Visible; }
            set 
            {
                // Same off-thread discard as StatusLabelVisible.
                if (lblStatusAssignment.InvokeRequired)
                    return;
                lblStatusAssignment.Visible = value; 
            }
        }

        /// <summary>
        /// After InitializeComponent creates the labels, binds each delegate field to its matching
        /// private setter.
        /// </summary>
        public SafetyAssignmentControl()
        {
            InitializeComponent();

            // create a delegate instance and add the method to it
            setStatusForeColorDelegate = new SetStatusForeColorDelegate(SetStatusForeColor);
            setAssignmentForeColorDelegate = new SetAssignmentForeColorDelegate(SetAssignmentForeColor);

            setStatusBackColorDelegate = new SetStatusBackColorDelegate(SetStatusBackColor);
            setAssignmentBackColorDelegate = new SetAssignmentBackColorDelegate(SetAssignmentBackColor);

            setStatusTextDelegate = new SetStatusTextDelegate(SetStatusText);
            setAssignmentDescriptionDelegate = new SetAssignmentTextDelegate(SetAssignmentDescription);

            setAlignmentDelegate = new SetAlignmentDelegate(SetAlignment);
        }
        
        private void SetAlignment(Label label,  ContentAlignment contentAssignment)
        {
            // When the handle exists and the caller is on another thread, the same call is queued
            // to the UI thread with BeginInvoke and this call returns at once. The queued run sees
            // InvokeRequired false and assigns. Without a handle, the assignment happens directly
            // on the calling thread. The other Set methods below follow this pattern.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetAlignment(label, contentAssignment)));
                return;
            }

            label.TextAlign = contentAssignment;
        }

        private void SetStatusForeColor(Color color)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetStatusForeColor(color)));
                return;
            }

            lblStatus.ForeColor = color;
        }

        private void SetStatusBackColor(Color color)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetStatusBackColor(color)));
                return;
            }
            lblStatus.BackColor = color;
        }

        private void SetStatusLabelBackColor(Label label, SafetyModule.DisplayConfiguredStatus value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetStatusLabelBackColor(label, value)));
                return;
            }

            // The null check runs only after any marshalling, so a null label is detected on the
            // UI thread and leaves nothing changed.
            if (label == null)
                return;

            // Each case sets both colors. For example, Back gives an RGB 228,127,0 background with
            // white text, and Ok gives RGB 50,173,60 with white text. Any enum value other than
            // these three leaves the label's colors as they were.
            switch (value)
            {
                case SafetyModule.DisplayConfiguredStatus.Front:
                    label.BackColor = Color.White;
                    label.ForeColor = Color.FromArgb(51, 51, 51);
                    break;
                case SafetyModule.DisplayConfiguredStatus.Back:
                    label.BackColor = Color.FromArgb(228, 127, 0);
                    label.ForeColor = Color.White;
                    break;
                case SafetyModule.DisplayConfiguredStatus.Ok:
                    label.BackColor = Color.FromArgb(50, 173, 60);
                    label.ForeColor = Color.White;
                    break;
            }
        }

        private void SetAssignmentForeColor(Color color)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetAssignmentForeColor(color)));
                return;
            }

            lblStatusAssignment.ForeColor = color;
        }

        private void SetAssignmentBackColor(Color color)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetAssignmentBackColor(color)));
                return;
            }

            lblStatusAssignment.BackColor = color;
        }

        /// <summary>
        /// Text setters follow the same marshalling; the string is assigned unchanged.
        /// </summary>
        private void SetStatusText(string statusText)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetStatusText(statusText)));
                return;
            }
            
            lblStatus.Text = statusText;
        }

        private void SetAssignmentDescription(string assignmentDescription)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetAssignmentDescription(assignmentDescription)));
                return;
            }
            
            lblStatusAssignment.Text = assignmentDescription;
        }
    }
}
