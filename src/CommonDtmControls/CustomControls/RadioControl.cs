/*
 * Shows two radio buttons side by side in a table layout and exposes the checked button's text as
 * a string Value. The YesText and NoText setters also set each button's visibility. Value, Select
 * and the text getters all compare those texts, so a hidden or unlabelled button reads as an empty
 * string. Both buttons share one CheckedChanged handler, which raises this control's own Validated
 * event once per switch, whether the user or code made the change.
 */
using System;
using System.Windows.Forms;

namespace CommonDtmControls.CustomControls
{
    /// <summary>
    /// Two-choice selector whose value is the text of the checked button, not a bool.
    /// </summary>
    public class RadioControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// No sits in column 0 and Yes in column 1 of this layout. Both buttons share this parent,
        /// so checking one unchecks the other.
        /// </summary>
        private GUILibrary.Controls.WindowsForms.PSTableLayout psTableLayout;
        private RadioButton radioButtonNo;
        private RadioButton radioButtonYes;

        public RadioControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This event hides Control.Validated. Code that holds the control as a Control or
        /// UserControl subscribes to the base event, which the handler below never raises.
        /// </summary>
        public event EventHandler Validated;

        #region Public Properties
        [System.ComponentModel.Description("Gets or sets the value indicating which radio button is checked")]
        [System.ComponentModel.Browsable(true)]
        public string Value
        {
            // Returns an empty string while neither button is checked.
            get
            {
                                                string result = string.Empty;

                                                if (radioButtonNo.Checked)
                                                {
                                                        result = radioButtonNo.Text;
                                                }
                                                else if (radioButtonYes.Checked)
                                                {
                                                        result = radioButtonYes.Text;
                                                }

                                                return result;
            }

            // A value matching neither button text is ignored and keeps the current choice, so
            // this setter cannot clear the selection. When both texts are equal, the No button is
            // the one checked.
            set
            {
                                                // Setting Checked here goes through CheckedChanged,
                                                // so a set from code also raises Validated. Setting
                                                // the value that is already checked raises nothing.
                                                if (string.Equals(value, radioButtonNo.Text) && !radioButtonNo.Checked)
                                                {
                                                        radioButtonNo.Checked = true;
                                                }
                                                else if (string.Equals(value, radioButtonYes.Text) && !radioButtonYes.Checked)
                                                {
                                                        radioButtonYes.Checked = true;
                                                }
            }
        }


        [System.ComponentModel.Description("Gets or sets the text of the Yes radio button")]
        [System.ComponentModel.Browsable(true)]
        public string YesText
        {
            get
            {
                                                string text = string.Empty;

                                                // Visible reads false while any parent is hidden, so
                                                // this returns empty before the control is shown,
                                                // even when text was set.
                                                if (radioButtonYes.Visible)
                                                {
                                                        text = radioButtonYes.Text;
                                                }

                                                return text;
            }

            // Null or empty text hides the button. The getters read that visibility, so a hidden
            // button always reports empty text.
            set
            {
                                                radioButtonYes.Text = string.IsNullOrEmpty(value) ? string.Empty : value;

                                                radioButtonYes.Visible = !string.IsNullOrEmpty(value);
            }
        }


        [System.ComponentModel.Description("Gets or sets the text of the No radio button")]
        [System.ComponentModel.Browsable(true)]
        public string NoText
        {
            get
            {
                                                string text = string.Empty;

                                                if (radioButtonNo.Visible)
                                                {
                                                        text = radioButtonNo.Text;
                                                }

                                                return text;
            }

            set
            {
                                                // Same rule as YesText: null becomes empty text and
                                                // hides the button.
                                                radioButtonNo.Text = string.IsNullOrEmpty(value) ? string.Empty : value;

                                                radioButtonNo.Visible = !string.IsNullOrEmpty(value);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// No is tried before Yes; focus goes to the button whose text equals Value.
        /// </summary>
        public void Select()
        {
            // With nothing checked, Value is empty, which equals a hidden button's text. If No is
            // hidden, No is picked and Yes is never tried.
            if (string.Equals(this.NoText, this.Value))
            {
                this.radioButtonNo.Select();
            }
            else if (string.Equals(this.YesText, this.Value))
            {
                this.radioButtonYes.Select();
            }
        }
        #endregion
        
        #region Private Methods

        /// <summary>
        /// Fires Validated only for the button that became checked, so one switch raises it once
        /// rather than also for the button being unchecked.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only the two buttons are wired to this handler, so the cast is expected to succeed.
            RadioButton radioButton = sender as RadioButton;

            if (radioButton != null && radioButton.Checked)
            {
                if (Validated != null)
                {
                    // The sender passed on is this control, not the button, so subscribers cannot
                    // tell which button fired.
                    Validated.Invoke(this, e);
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposing this control also disposes the child buttons and layout, through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Button texts, sizes and the layout's columns come from the resource file. Suspending
        /// layout until the end applies them in a single pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadioControl));
            this.psTableLayout = new GUILibrary.Controls.WindowsForms.PSTableLayout();
            this.radioButtonNo = new System.Windows.Forms.RadioButton();
            this.radioButtonYes = new System.Windows.Forms.RadioButton();
            this.psTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // psTableLayout
            // 
            resources.ApplyResources(this.psTableLayout, "psTableLayout");
            this.psTableLayout.Controls.Add(this.radioButtonNo, 0, 0);
            this.psTableLayout.Controls.Add(this.radioButtonYes, 1, 0);
            this.psTableLayout.Name = "psTableLayout";
            // 
            // radioButtonNo
            // 
            resources.ApplyResources(this.radioButtonNo, "radioButtonNo");
            this.radioButtonNo.Name = "radioButtonNo";
            this.radioButtonNo.TabStop = true;
            this.radioButtonNo.UseVisualStyleBackColor = true;
            this.radioButtonNo.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonYes
            // 
            resources.ApplyResources(this.radioButtonYes, "radioButtonYes");
            this.radioButtonYes.Name = "radioButtonYes";
            this.radioButtonYes.TabStop = true;
            this.radioButtonYes.UseVisualStyleBackColor = true;
            this.radioButtonYes.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // RadioControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.psTableLayout);
            resources.ApplyResources(this, "$this");
            this.Name = "RadioControl";
            this.psTableLayout.ResumeLayout(false);
            this.psTableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
