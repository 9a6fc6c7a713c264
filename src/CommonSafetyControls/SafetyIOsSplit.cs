/*
 * Shows two stacked labels for inputs A and B in a two-row table, beside an image and a nested
 * SafetyAssignmentControl whose status label the designer hides. Properties forward text and
 * colors to label1 and label2, and forward the assignment text and visibility to the nested
 * control. Each goes through a private setter that posts itself to the UI thread with BeginInvoke
 * when called off-thread after the handle exists. The same setters are also exposed as public
 * delegate fields. Two write-only enum properties apply preset color pairs to the A and B labels.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonDtmShared;
using SafetyModule = CommonDtmShared.SafetyModule;

namespace CommonSafetyControls
{
    public partial class SafetyIOsSplit : UserControl
    {
        /// <summary>
        /// Get/Set delegates
        /// </summary>
        public delegate void SetLabelTextDelegate(Label label, string value);
        public delegate void SetLabelForeColorDelegate(Label label, Color value);
        public delegate void SetLabelBackColorDelegate(Label label, Color value);
        public delegate void SetLabelAssignmentDelegate(string value);
        public delegate void SetLabelAssignmentVisibilityDelegate(bool value);
        /// <summary>
        /// Public fields bound in the constructor to the private setters, so holders of the control
        /// can call them directly. The label-taking ones accept any Label. Being fields, they can
        /// be reassigned or set to null by outside code.
        /// </summary>
        public SetLabelTextDelegate setLabelText;
        public SetLabelForeColorDelegate setLabelForeColor;
        public SetLabelBackColorDelegate setLabelBackColor;
        public SetLabelAssignmentDelegate setLabelAssignmentText;
        public SetLabelAssignmentVisibilityDelegate setLabelAssignmentVisibility;

        /// <summary>
        /// Set/Get properties interupt to delegates
        /// </summary>
        public string SafetyInput_A_Text
        {
            get { return label1.Text; }
            set { SetLabelTextValue(label1, value); }
        }

        public string SafetyInput_B_Text
        {
            get { return label2.Text; }
            set { SetLabelTextValue(label2, value); }
        }

        /// <summary>
        /// Get reads the nested control's AssignmentDescription; set marshals here first and then
        /// uses that control's setter, which marshals in the same way.
        /// </summary>
        public string SafetyLabelAssignmentValue
        {
            get { return safetyAssignmentControl1.AssignmentDescription; }
            set { SetLabelAssigmentValue(value); }
        }

        public Color SafetyInput_A_ForeColor
        {
            get { return label1.ForeColor; }
            set { SetLabelForeColor(label1, value); }
        }

        public Color SafetyInput_B_ForeColor
        {
            get { return label2.ForeColor; }
            set { SetLabelForeColor(label2, value); }
        }

        public Color SafetyInput_A_BackColor
        {
            get { return label1.BackColor; }
            set { SetLabelBackColor(label1, value); }
        }

        public Color SafetyInput_B_BackColor
        {
            get { return label2.BackColor; }
            set { SetLabelBackColor(label2, value); }
        }

        public bool SafetyLabelAssignmentVisibility
        {
            get { return safetyAssignmentControl1.AssignmentLabelVisible; }
            set { SetLabelAssignmentVisibility(value); }
        }

        private void SetLabelAssignmentVisibility(bool value)
        {
            // Marshalling here matters because the nested AssignmentLabelVisible setter discards
            // calls made off the UI thread; posting first lets a background caller's value take
            // effect once the handle exists.
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetLabelAssignmentVisibility(value)));
                return;
            }

            safetyAssignmentControl1.AssignmentLabelVisible = value;
        }

        /// <summary>
        /// Sets whatever Label is passed in, not only label1 or label2; the setLabelText field
        /// exposes it with this signature.
        /// </summary>
        private void SetLabelTextValue(Label label, string value)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetLabelTextValue(label, value)));
                return;
            }

            label.Text = value;
        }

        private void SetLabelAssigmentValue(string value)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetLabelAssigmentValue(value)));
                return;
            }

            safetyAssignmentControl1.AssignmentDescription = value;
        }

        private void SetLabelBackColor(Label label, Color value)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetLabelBackColor(label, value)));
                return;
            }

            label.BackColor = value;
        }

        private void SetLabelForeColor(Label label, Color value)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetLabelForeColor(label, value)));
                return;
            }

            label.ForeColor = value;
        }

        /// <summary>
        /// Binds each public delegate field to its private setter once the child controls exist.
        /// </summary>
        public SafetyIOsSplit()
        {
            InitializeComponent();

            // create a delegate instance and add the method to it
            setLabelText = new SetLabelTextDelegate(SetLabelTextValue);
            setLabelBackColor = new SetLabelBackColorDelegate(SetLabelBackColor);
            setLabelForeColor = new SetLabelForeColorDelegate(SetLabelForeColor);
            setLabelAssignmentText = new SetLabelAssignmentDelegate(SetLabelAssigmentValue);
            setLabelAssignmentVisibility = new SetLabelAssignmentVisibilityDelegate(SetLabelAssignmentVisibility);
        }

        /// <summary>
        /// Uses the same color table as SafetyAssignmentControl's status mapping: Front gives white
        /// with RGB 51,51,51 text, Back gives RGB 228,127,0 with white, and Ok gives RGB 50,173,60
        /// with white. Other values leave the label unchanged, and the null-label check runs only
        /// after marshalling.
        /// </summary>
        private void SetStatusLabelBackColor(Label label, SafetyModule.DisplayConfiguredStatus value)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => SetStatusLabelBackColor(label, value)));
                return;
            }

            if (label == null)
                return;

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

        /// <summary>
        /// Write-only; each sets both the back and fore color of its label, so it overrides, and is
        /// overridden by, the separate ForeColor and BackColor properties depending on which is set
        /// last.
        /// </summary>
        [Browsable(true), DefaultValue(SafetyModule.DisplayConfiguredStatus.Front)]
        public SafetyModule.DisplayConfiguredStatus StatusSIO_A_BackColor
        {
            set { SetStatusLabelBackColor(label1, value); }
        }

        [Browsable(true), DefaultValue(SafetyModule.DisplayConfiguredStatus.Front)]
        public SafetyModule.DisplayConfiguredStatus StatusSIO_B_BackColor
        {
            set { SetStatusLabelBackColor(label2, value); }
        }
    }
}
