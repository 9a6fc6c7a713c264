/*
 * Wraps a SpinEditControl with a pencil image that marks the value as modified, and re-raises the
 * inner control's events with this control as sender. The inner control's Validated, focus, arrow,
 * key and text events are hooked in the constructor and filtered here. Validated is dropped when
 * it comes from the arrow part, and text changes are reported only while the user is inside the
 * control. Return, Tab or Escape push focus onto the pencil image. The Value and
 * ValueControlEnabled setters may be called from any thread; off the UI thread their work is
 * posted with BeginInvoke, so the change lands after the call returns.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using CommonDtmShared.Common;

namespace CommonDtmControls.CustomControls
{
    public class SpinEditControlEx : UserControl
    {
        /// <summary>
        /// Hold SetControlEnabled and SetControlValue as delegates so BeginInvoke can post them
        /// back to the UI thread with their argument.
        /// </summary>
        private SetControlEnabledDelegate setControlEnabledDelegate;
        private SetControlValueDelegate setControlValueDelegate;

        /// <summary>
        /// Last value read through the Value getter; the setter does not update it.
        /// </summary>
        private object value;
        private bool   isDirectMode;

        private SpinEditControl numericUpDown;
        private System.ComponentModel.IContainer components;
        private PictureBox picPencil;
        private ToolTip toolTipUsrCtrl;

        public SpinEditControlEx()
        {
            InitializeComponent();

            this.numericUpDown.Enter += OnControlEnter;
            this.numericUpDown.Validated += OnControlValidated;
            this.numericUpDown.GotFocus += OnControlGotFocus;
            this.numericUpDown.Decremented += OnNumericDecremented;
            this.numericUpDown.Incremented += OnNumericIncremented;
            this.numericUpDown.KeyDown += OnControlKeyDown;
            this.numericUpDown.TextChanged += OnNumericTextChanged;

            // Lock object taken around writes of the inner control's value.
            this.mutex = new object();

            this.setControlEnabledDelegate = SetControlEnabled;
            this.setControlValueDelegate   = SetControlValue;

            // Starts hidden, so Modified begins false until the owner sets it.
            this.picPencil.Visible = false;
        }

        public event EventHandler<EventArgs> Validated;

        public event EventHandler<EventArgs> GotFocus;

        public event EventHandler<EventArgs<string>> NumericIncremented;

        public event EventHandler<EventArgs<string>> NumericDecremented;

        public event EventHandler<CancelEventArgs> Enter;

        public event EventHandler<EventArgs> ControlNotValidatedChanged;

        public string GroupName { get; set; }

        /// <summary>
        /// The flag has no separate storage: it is the pencil image's visibility.
        /// </summary>
        public bool Modified
        {
            get
            {
                return this.picPencil.Visible;
            }

            set
            {
                this.picPencil.Visible = value;
            }
        }

        public bool ModifiedCv { get; set; }
        
        public bool IsDirectMode
        {
            get
            {
                return this.isDirectMode;
            }
            
            set
            {
                this.isDirectMode = value;
            }
        }
        
        [System.ComponentModel.Description("The value of the control")]
        [System.ComponentModel.Browsable(false)]
        public object Value
        {
            get
            {
                        // Reads the inner text on every call; a null result comes back as an empty
                        // string, so callers never get null here.
                        this.value = this.numericUpDown.Value;
                        return this.value == null ? string.Empty : this.value;
            }
            
            set
            {
                // When called off the UI thread this returns before the text changes, because
                // SetControlValue then only posts the write.
                this.SetControlValue(value);
            }
        }        

        [System.ComponentModel.Description("Parameter Name")]
        [System.ComponentModel.Browsable(true)]
        public string ParameterName { get; set; }


        [System.ComponentModel.Description("Min Parameter Value")]
        [System.ComponentModel.Browsable(false)]
        public object MinValue { 
                get
            {
                    return this.minValue;
            }
            
            set
            {
                    // Null is stored as an empty string; the limits are only kept for callers and
                    // are not applied to the inner control here.
                    this.minValue = value ?? string.Empty;
            }
        }

        [System.ComponentModel.Description("Max Parameter Value")]
        [System.ComponentModel.Browsable(false)]
        public object MaxValue { 

            get
            {
                    return this.maxValue;
            }
            
            set
            {
                this.maxValue = value ?? string.Empty;
            }
        }

        [System.ComponentModel.Description("Gets or sets a value indicating whether the value control can respond to user interaction")]
        [System.ComponentModel.Browsable(true)]
        public bool ValueControlEnabled
        {
            get
            {
                return this.numericUpDown.Enabled;
            }

            set
            {
                // Marshalled like Value, so the getter may still report the old state right after
                // an off-thread set.
                this.SetControlEnabled(value);
            }
        }

        public bool ControlNotValidated
        {
                get
                {
                        // True while the inner text differs from its last accepted value.
                        return this.numericUpDown.ControlNotValidated;
                }
        }

        private void OnNumericTextChanged(object sender, EventArgs eventArgs)
        {
            var NumericTextBox = sender as SpinEditControl;

            // Reported only when focus is inside the inner control, so text written through Value
            // while the user is elsewhere raises no ControlNotValidatedChanged.
            if (NumericTextBox != null && ReferenceEquals(this.ActiveControl, NumericTextBox))
            {
                if (this.ControlNotValidatedChanged != null)
                {
                    this.ControlNotValidatedChanged.Invoke(this, eventArgs);
                }
            }
        }
        

        private void OnNumericIncremented(object sender, EventArgs<string> e)
        {
            // The inner control already replaced the arrow's empty arguments with its unit-free
            // text, so e is passed on unchanged.
            if (sender is SpinEditControl && this.NumericIncremented != null)
            {
                this.NumericIncremented.Invoke(this, e);
            }
        }

        private void OnNumericDecremented(object sender, EventArgs<string> e)
        {
            if (sender is SpinEditControl && this.NumericDecremented != null)
            {
                this.NumericDecremented.Invoke(this, e);
            }
        }

        private void OnControlGotFocus(object sender, EventArgs e)
        {
            if (this.GotFocus != null)
            {
                this.GotFocus.Invoke(this, e);
            }
        }

        private void OnControlValidated(object sender, EventArgs e)
        {
            if (this.Validated != null)
            {
                // Only report Validated Event if user was in spin edit or text box for spin edit. In most cases the sender of the
                // event would be the spin edit or text box. In the case when user clicks on text box then clicks the up or
                // down arrow without leaving the text box after typing value, the spin edit will have the focus and thus the sender
                // so check that the spin edit is the active control in this scenario
                if (this.numericUpDown != null && this.numericUpDown.ActiveControl != null)
                {
                    if (sender is SpinEditExt || this.numericUpDown.ActiveControl is SpinEditExt)
                    {
                        return;
                    }
                }
                
                this.Validated.Invoke(this, e);
            }
        }

        private void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                // Return, Tab and Escape all end editing by moving focus to the pencil image;
                // other keys pass through untouched.
                if (e.KeyCode == Keys.Return
                    || e.KeyCode == Keys.Tab
                    || e.KeyCode == Keys.Escape)
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        // Escape first puts back the last accepted value, so leaving by Escape
                        // discards the typed text.
                        this.numericUpDown.RestorePreviouslyValidatedValue();
                    }

                    // The tab out of the control does not trigger the control leave of Validated so
                    // for tab to be consistent to bring up message, re-select to the picture box to kick in that we left this control
                    this.picPencil.Select();
                }
            }
        }

        private void OnControlEnter(object sender, EventArgs e)
        {
            if (this.Enter != null)
            {
                // Subscribers can set Cancel to refuse entry; when they do, focus moves to the
                // pencil image, out of the inner control.
                var eventArgs
                    = new CancelEventArgs
                    {
                        Cancel = false
                    };

                this.Enter.Invoke(this, eventArgs);

                if (eventArgs.Cancel)
                {
                    this.picPencil.Select();
                }
            }
        }

        #region Private Methods

        private void OnComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.Validated != null)
            {
                // Post a change to the selected value
                this.Validated.Invoke(this, e);
            }
        }

        private void SetControlEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                // Posts this same method back to the UI thread through the stored delegate, so the
                // enabled state changes after this call returns.
                this.BeginInvoke(this.setControlEnabledDelegate, new object[] { enabled });
            }
            else
            {
                this.numericUpDown.Enabled = enabled;
            }
        }
        
        private void SetTooltip(string value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(
                    () =>
                    {
                        // Now running on the UI thread
                        this.SetTooltip(value);
                    }));
            }
            else
            {
                var controllist = this.Controls;
                
                foreach(var ctrl in controllist)
                {
                    this.toolTipUsrCtrl.SetToolTip(ctrl as Control, value);

                    var children = (ctrl as Control).Controls;

                    foreach(var ctrl1 in children)
                    {
                        this.toolTipUsrCtrl.SetToolTip(ctrl1 as Control, value);
                        
                        var grandChildren = (ctrl1 as Control).Controls;
                        
                        foreach(var ctrl2 in grandChildren)
                        {
                             if (ctrl2 is SpinEditControl)
                            {
                                numericUpDown.WTooltipText = value;
                            }
                            this.toolTipUsrCtrl.SetToolTip(ctrl2 as Control, value);
                        }
                    }
                }
            }
        }

        private void SetControlValue(object newValue)
        {
            if (this.InvokeRequired)
            {
                // Posts back through the stored delegate; the one-element object array becomes the
                // delegate's single argument.
                this.BeginInvoke(this.setControlValueDelegate, new[] { newValue });
            }
            else
            {
                lock (this.mutex)
                {
                    // stop and start are sometimes called differently so setting prameters to zeros on start can trigger sending zero values anyway
                    this.numericUpDown.Value = newValue == null
                                                   ? Convert.ToString(0, CultureInfo.CurrentCulture)
                                                   : Convert.ToString(newValue, CultureInfo.CurrentCulture);
                }
            }
        }
        #endregion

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpinEditControlEx));
            this.picPencil = new System.Windows.Forms.PictureBox();
            this.toolTipUsrCtrl = new System.Windows.Forms.ToolTip(this.components);
            this.numericUpDown = new SpinEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.picPencil)).BeginInit();
            this.SuspendLayout();
            // 
            // picPencil
            // 
            this.picPencil.Image = global::CommonDtmControls.Properties.Resources.Pencil;
            resources.ApplyResources(this.picPencil, "picPencil");
            this.picPencil.Name = "picPencil";
            this.picPencil.TabStop = false;
            // 
            // numericUpDown
            // 
            resources.ApplyResources(this.numericUpDown, "numericUpDown");
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Value = "";
            this.numericUpDown.WTooltipText = "";
            // 
            // SpinEditControlEx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.numericUpDown);
            this.Controls.Add(this.picPencil);
            resources.ApplyResources(this, "$this");
            this.Name = "SpinEditControlEx";
            ((System.ComponentModel.ISupportInitialize)(this.picPencil)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Variables
        private object minValue;
        private object maxValue;
        #endregion
        
        #region Constants

        private delegate void SetControlEnabledDelegate(bool enabled);

        private delegate void SetControlValueDelegate(object value);
        private delegate void SetControlEnumItemsDelegate(Collection<string> enumItems);
        #endregion
        #region Synchronization
        readonly object mutex;
        #endregion

    }
}
