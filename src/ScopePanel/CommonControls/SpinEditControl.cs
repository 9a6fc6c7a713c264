/*
 * Pairs a text box with spin buttons that stay hidden until the text box gets focus. Spin presses
 * are raised again as Incremented or Decremented carrying the current text, so subscribers compute
 * the new value. The control also keeps a baseline, the last accepted text as returned by
 * Utilities.GetValueWithoutUnit. ControlNotValidated compares the text against that baseline, and
 * RestorePreviouslyValidatedValue puts it back. Validated and KeyDown subscriptions are attached
 * to both inner controls.
 */
using System;
using System.Windows.Forms;
using ScopeCommon;

namespace ScopePanel.CommonControls
{
    public partial class SpinEditControl : UserControl
    {
        #region Private fields

        /// <summary>
        /// Cached delegate that BeginInvoke uses to move visibility changes onto the UI thread.
        /// </summary>
        private readonly SetControlVisibleDelegate setSpinEditControlVisibleDelegate;
        /// <summary>
        /// Baseline used for change detection. While it is empty, the next text change sets it
        /// instead of raising TextChanged.
        /// </summary>
        private string previouslyValidatedValue;

        #endregion Private fields

        #region Constructor

        public SpinEditControl()
        {
            InitializeComponent();

            this.textBox.GotFocus += OnTextBoxGotFocus;

            this.spinEditExt.Incremented += OnSpinEditIncremented;
            this.spinEditExt.Decremented += OnSpinEditDecremented;
            this.spinEditExt.TabStop = false;
            this.textBox.TabStop = true;
            this.spinEditExt.Visible = false;

            this.setSpinEditControlVisibleDelegate = SetSpinEditControlVisible;
            this.previouslyValidatedValue = string.Empty;
        }

        #endregion Constructor

        #region Public events

        /// <summary>
        /// Raised only when focus reveals the hidden spin buttons, not on every focus.
        /// </summary>
        public event EventHandler<EventArgs> GotFocus;

        public event EventHandler<EventArgs<string>> Incremented;

        public event EventHandler<EventArgs<string>> Decremented;

        public event EventHandler<EventArgs> TextChanged;

        /// <summary>
        /// The same handler is added to both inner controls, so it runs for whichever one
        /// validates.
        /// </summary>
        public event EventHandler Validated
        {
            add
            {
                this.spinEditExt.Validated += value;
                this.textBox.Validated += value;
            }
            remove
            {
                this.spinEditExt.Validated -= value;
                this.textBox.Validated -= value;
            }
        }

        public event KeyEventHandler KeyDown
        {
            add
            {
                this.spinEditExt.KeyDown += value;
                this.textBox.KeyDown += value;
            }
            remove
            {
                this.spinEditExt.KeyDown -= value;
                this.textBox.KeyDown -= value;
            }
        }

        #endregion Public events

        #region Public properties

        /// <summary>
        /// The setter shows null as empty text. It records the value as the new baseline only while
        /// neither inner control has focus, so values set during editing do not move the baseline.
        /// </summary>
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
                if ((this.ActiveControl != this.spinEditExt) && (this.ActiveControl != this.textBox) 
                    && !string.Equals(Utilities.GetValueWithoutUnit(value), this.previouslyValidatedValue))
                {
                    this.previouslyValidatedValue = Utilities.GetValueWithoutUnit(value);
                }
            }
        }

        /// <summary>
        /// The setter can be called from any thread, because SetSpinEditControlVisible handles
        /// marshalling to the UI thread.
        /// </summary>
        public bool SpinEditButtonsVisible
        {
            get
            {
                return this.spinEditExt.Visible;
            }
            set
            {
                this.SetSpinEditControlVisible(value);
            }
        }

        /// <summary>
        /// True when the current text, after Utilities.GetValueWithoutUnit, differs from the
        /// baseline.
        /// </summary>
        public bool ControlNotValidated
        {
            get
            {
                return !string.Equals(this.previouslyValidatedValue, Utilities.GetValueWithoutUnit(this.textBox.Text));
            }
        }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Goes through the Value setter, so the same focus rule decides whether the baseline is
        /// recorded again.
        /// </summary>
        public void RestorePreviouslyValidatedValue()
        {
            this.Value = this.previouslyValidatedValue;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Ignores the inner control's arguments and sends the text box content instead.
        /// </summary>
        private void OnSpinEditIncremented(object sender, EventArgs<string> e)
        {
            if (this.Incremented != null)
            {
                var eventArgs = new EventArgs<string>(this.textBox.Text);
                this.Incremented(this, eventArgs);
            }
        }

        private void OnSpinEditDecremented(object sender, EventArgs<string> e)
        {
            if (this.Decremented != null)
            {
                var eventArgs = new EventArgs<string>(this.textBox.Text);
                this.Decremented(this, eventArgs);
            }
        }

        /// <summary>
        /// Reveals the spin buttons and raises GotFocus only while the buttons are hidden. Once
        /// they are visible, later focus changes do nothing, until SpinEditButtonsVisible hides
        /// them again.
        /// </summary>
        private void OnTextBoxGotFocus(object sender, EventArgs e)
        {
            if (this.spinEditExt.Visible == false)
            {
                this.spinEditExt.Visible = true;
                if (this.GotFocus != null)
                {
                    this.GotFocus.Invoke(this, e);
                }
            }
        }

        /// <summary>
        /// Example: on a fresh control, setting "10 V" only fills the baseline. A later change to
        /// "11 V" raises TextChanged.
        /// </summary>
        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.previouslyValidatedValue))
            {
                this.previouslyValidatedValue = Utilities.GetValueWithoutUnit(this.textBox.Text);              
            }
            else
            {
                if (this.TextChanged != null)
                {
                    this.TextChanged(this, e);
                }
            }
        }

        /// <summary>
        /// Called off the UI thread, the change is queued with BeginInvoke and the method returns
        /// at once, so the visibility changes later.
        /// </summary>
        private void SetSpinEditControlVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                //not using invoke because it hangs the UI
                this.BeginInvoke(this.setSpinEditControlVisibleDelegate, new object[] { visible });                
                return;
            }
            spinEditExt.Visible = visible;
        }

        #endregion Private methods

        #region SetControlVisibleDelegate

        private delegate void SetControlVisibleDelegate(bool visible);

        #endregion
    }
}
