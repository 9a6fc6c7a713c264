/*
 * Combines a text box with a SpinEditExt arrow control into one numeric entry field whose arrows
 * report presses instead of changing the number. Arrow presses surface as Incremented or
 * Decremented, carrying the text box value with its unit removed by Utilities.GetValueWithoutUnit,
 * so the owner decides the new value. A baseline string, previouslyValidatedValue, records the
 * last value accepted from outside editing. ControlNotValidated compares the current text against
 * it, and RestorePreviouslyValidatedValue writes it back.
 */
using System;
using System.Windows.Forms;
using CommonDtmShared.Common;

namespace CommonDtmControls.CustomControls
{
    public class SpinEditControl : UserControl
    {
        /// <summary>
        /// Unit-free text of the last value set while neither child had focus, or seeded by the
        /// first text change; empty means not yet seeded.
        /// </summary>
        private string previouslyValidatedValue;

        private System.ComponentModel.IContainer components;
        private TextBox textBox;
        private SpinEditExt spinEditExt;
        private ToolTip toolTipSpinEditCtrl;

        public SpinEditControl()
        {
            InitializeComponent();

            this.textBox.GotFocus += OnTextBoxGotFocus;

            this.spinEditExt.OnIncremented += OnSpinEditIncremented;
            this.spinEditExt.OnDecremented += OnSpinEditDecremented;

            // Only the text box is a tab stop, so tabbing into this control lands in the text box.
            this.spinEditExt.TabStop = false;
            this.textBox.TabStop = true;

            // Assigned after InitializeComponent, so any baseline seeded while resources were
            // applied there is discarded and the next text change seeds it afresh.
            this.previouslyValidatedValue = string.Empty;
        }

        public event EventHandler<EventArgs> GotFocus;

        /// <summary>
        /// Hides the base event: subscribing attaches the handler to both children, so the sender
        /// is the text box or the SpinEditExt, not this control. KeyDown below is forwarded the
        /// same way.
        /// </summary>
        public new event EventHandler Validated
        {
            add
            {
                spinEditExt.Validated += value;
                textBox.Validated += value;
            }

            remove
            {
                spinEditExt.Validated -= value;
                textBox.Validated -= value;
            }
        }

        public event EventHandler<EventArgs<string>> Incremented;

        public event EventHandler<EventArgs<string>> Decremented;

        public new event KeyEventHandler KeyDown
        {
            add
            {
                spinEditExt.KeyDown += value;
                textBox.KeyDown += value;
            }

            remove
            {
                spinEditExt.KeyDown -= value;
                textBox.KeyDown -= value;
            }
        }

        public event EventHandler<EventArgs> TextChanged;
        
        [System.ComponentModel.Description("Gets or sets the displayed value of the control")]
        [System.ComponentModel.Browsable(true)]
        public string WTooltipText
        {
                get
                {
                        // Reads the tip from the text box only, relying on SetSpinToolTip giving
                        // every child the same text; right after an off-thread set it may still
                        // return the old tip.
                        return this.toolTipSpinEditCtrl.GetToolTip(this.textBox);
                }
            set
            {
                    this.SetSpinToolTip(value);
            }
        }
     
        private void SetSpinToolTip(string value)
        {
            // Off the UI thread it posts itself back through BeginInvoke and returns at once; on
            // the UI thread it gives each direct child the same tip.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(
                    () =>
                    {
                        // Now running on the UI thread
                        this.SetSpinToolTip(value);
                    }));
            }
            else
            {
                var controllist = this.Controls;
                
                foreach(var ctrl in controllist)
                {
                    this.toolTipSpinEditCtrl.SetToolTip(ctrl as Control, value);
                }
            }
        }
        
        [System.ComponentModel.Description("Gets or sets the displayed value of the control")]
        [System.ComponentModel.Browsable(true)]
        public string Value
        {
            get
            {
                return this.textBox.Text;
            }

            set
            {
                this.textBox.Text = value ?? string.Empty;

                // The baseline moves only when focus is on neither child, so programmatic updates
                // become the accepted value while typed text stays unaccepted. Example: baseline
                // 5, user types 7, ControlNotValidated turns true; Escape in SpinEditControlEx
                // calls RestorePreviouslyValidatedValue, which writes 5 back.
                if (!ReferenceEquals(this.ActiveControl, spinEditExt)
                    && !ReferenceEquals(this.ActiveControl, textBox)
                    && !string.Equals(Utilities.GetValueWithoutUnit(value), this.previouslyValidatedValue))
                {
                    this.previouslyValidatedValue = Utilities.GetValueWithoutUnit(value);
                }
            }
        }

        public bool ControlNotValidated
        {
            // The baseline is stored unit-free, so the text is stripped the same way before
            // comparing.
            get { return !string.Equals(this.previouslyValidatedValue, Utilities.GetValueWithoutUnit(this.textBox.Text)); }
        }


        public void RestorePreviouslyValidatedValue()
        {
            // Writes the baseline back through the Value setter, so the text box shows the last
            // accepted value.
            this.Value = this.previouslyValidatedValue;
        }


        private void OnSpinEditIncremented(object sender, EventArgs<string> e)
        {
            if (this.Incremented != null)
            {
                // The SpinEditExt arguments carry nothing, so the current unit-free text box value
                // is sent instead; the text itself is not changed here.
                var eventArgs = new EventArgs<string>(Utilities.GetValueWithoutUnit(this.textBox.Text));

                this.Incremented.Invoke(this, eventArgs);
            }
        }

        private void OnSpinEditDecremented(object sender, EventArgs<string> e)
        {
            if (this.Decremented != null)
            {
                var eventArgs = new EventArgs<string>(Utilities.GetValueWithoutUnit(this.textBox.Text));

                this.Decremented.Invoke(this, eventArgs);
            }
        }

        private void OnTextBoxGotFocus(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox != null)
            {
                // Replaces the shown text with its unit-free form when the text box gains focus,
                // so editing starts on the bare number.
                this.Value = Utilities.GetValueWithoutUnit(textBox.Text);
            }

            // Only report focus if this is up/down button click and not text box click
            // If text box is clicked (after a UI checkbox change) then just select the value because it will be highlighted
            // and ready for keyboard input
            if (this.GotFocus != null && string.Equals(this.Value, this.previouslyValidatedValue))
            {
                this.GotFocus.Invoke(this, e);
            }
        }

        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            // Until a baseline exists, a text change seeds it and is not reported; after that each
            // change raises TextChanged. While the baseline is an empty string, changes keep being
            // absorbed this way.
            if (string.IsNullOrEmpty(this.previouslyValidatedValue))
            {
                this.previouslyValidatedValue = Utilities.GetValueWithoutUnit(this.textBox.Text);
            }
            else
            {
                if (this.TextChanged != null)
                {
                    this.TextChanged.Invoke(this, e);
                }
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpinEditControl));
            this.textBox = new System.Windows.Forms.TextBox();
            this.spinEditExt = new SpinEditExt();
            this.toolTipSpinEditCtrl = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditExt)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.Name = "textBox";
            this.textBox.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
            // 
            // spinEditExt
            // 
            resources.ApplyResources(this.spinEditExt, "spinEditExt");
            this.spinEditExt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spinEditExt.Name = "spinEditExt";
            this.spinEditExt.OnDecremented = null;
            this.spinEditExt.OnIncremented = null;
            // 
            // SpinEditControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.spinEditExt);
            this.Controls.Add(this.textBox);
            resources.ApplyResources(this, "$this");
            this.Name = "SpinEditControl";
            ((System.ComponentModel.ISupportInitialize)(this.spinEditExt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
