/*
 * A WinForms user control with five buttons (Continue, Ignore, OK, Cancel, Help) that shows only
 * the subset chosen by DialogBoxStyle and reports each press as an integer DialogBoxResult through
 * ButtonClickedEvent. Button layout is worked out at paint time, not fixed at design time. Every
 * paint pass hides and disables the unused buttons, centres the visible ones and lines up their
 * tops, so the DialogBoxStyle setter calls Refresh to repaint at once. Mouse clicks reach OnClick
 * through handlers wired in InitializeComponent, and keys reach OnKeyDown only if a host
 * subscribes it to a key event. Both paths raise ButtonClickedEvent directly, so a subscriber must
 * be attached before the bar is used.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelroRa.Common.CompatibilityDialogBoxes
{
    /// <summary>
    /// Command bar for compatibility PopUp.
    /// </summary>
    public class CompatibilityCommandBar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// CommandBarActionHandler delegate.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="result">Result of type int.</param>
        public delegate void CommandBarActionHandler(object sender, int result);

        /// <summary>
        /// Event to known when a button of the commandBar is clicked.
        /// </summary>
        public event CompatibilityCommandBar.CommandBarActionHandler ButtonClickedEvent;

        /// <summary>
        /// Indicate the style of command bar.
        /// </summary>
        private DialogBoxUtility.DialogBoxStyle dialogBoxStyle;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Continue button.
        /// </summary>
        private System.Windows.Forms.Button buttonContinue;

        /// <summary>
        /// Ignore button.
        /// </summary>
        private System.Windows.Forms.Button buttonIgnore;

        /// <summary>
        /// OK button.
        /// </summary>
        private System.Windows.Forms.Button buttonOk;

        /// <summary>
        /// Cancel button.
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Help button.
        /// </summary>
        private System.Windows.Forms.Button buttonHelp;

        /// <summary>
        /// Indicate the space between buttons.
        /// </summary>
        private int spaceInterButtons = 6;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompatibilityCommandBar"/> class.
        /// Default constructor.
        /// </summary>
        public CompatibilityCommandBar()
        {
            // Creates the five buttons and wires their Click handlers to OnClick; OnPaint and
            // OnClick dereference these fields, so this must run before the control is shown.
            this.InitializeComponent();
        }

        /// <summary>
        /// Overridden the Paint event in order to draw borders and buttons by order.
        /// </summary>
        /// <param name="e">Event parameters.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Call Base.OnPaint
            base.OnPaint(e);
            // Draws a one-pixel etched line along the top edge of the bar, separating it from the
            // dialog content above.
            ControlPaint.DrawBorder3D(e.Graphics, 0, 1, this.Width, 1, Border3DStyle.Etched, Border3DSide.Top);
            // All five buttons share one vertical position derived from the Continue button's
            // height; for example, a 40-pixel bar with 23-pixel buttons gives (40 - 23 + 2) / 2 =
            // 9.
            buttonOk.Top = buttonHelp.Top = buttonCancel.Top = buttonIgnore.Top = buttonContinue.Top = (this.Height - buttonContinue.Height + 2) / 2;
            // Each branch hides and disables the buttons its style excludes, so a hidden button
            // cannot raise a click, then positions and enables the rest; a style matching no
            // branch leaves every button as the previous paint or the designer left it.
            if (dialogBoxStyle == DialogBoxUtility.DialogBoxStyle.OKHelp)
            {
                // "OKHelp" display
                buttonContinue.Enabled = false;
                buttonIgnore.Enabled = false;
                buttonCancel.Enabled = false;

                buttonContinue.Visible = false;
                buttonIgnore.Visible = false;
                buttonCancel.Visible = false;

                // Centres OK and Help on their combined width only, then places Help one gap to
                // the right; with a 300-pixel bar and two 75-pixel buttons, OK sits at 75 and Help
                // at 75 + 75 + 6 = 156.
                buttonOk.Left = (this.Width - (buttonOk.Width + buttonHelp.Width)) / 2;
                buttonHelp.Left = buttonOk.Right + spaceInterButtons;

                buttonOk.Visible = true;
                buttonHelp.Visible = true;
                buttonOk.Enabled = true;
                buttonHelp.Enabled = true;
            }
            else if (dialogBoxStyle == DialogBoxUtility.DialogBoxStyle.OK)
            {
                // "OK" display
                buttonContinue.Enabled = false;
                buttonIgnore.Enabled = false;
                buttonCancel.Enabled = false;
                buttonHelp.Enabled = false;

                buttonContinue.Visible = false;
                buttonIgnore.Visible = false;
                buttonCancel.Visible = false;
                buttonHelp.Visible = false;

                // A single button is centred directly; a 300-pixel bar and a 75-pixel button give
                // Left = 112.
                buttonOk.Left = (this.Width - buttonOk.Width) / 2;

                buttonOk.Visible = true;
                buttonOk.Enabled = true;
            }
            else if (dialogBoxStyle == DialogBoxUtility.DialogBoxStyle.IgnoreCancelHelp)
            {
                // "IgnoreCancelHelp" display
                buttonContinue.Enabled = false;
                buttonOk.Enabled = false;

                buttonContinue.Visible = false;
                buttonOk.Visible = false;

                // The first of three buttons starts at (width - sum of widths + gap) / 2 and each
                // following button sits one gap after the previous; with 300 and three 75-pixel
                // buttons: (300 - 225 + 6) / 2 = 40, then 121 and 202.
                buttonIgnore.Left = (this.Width - (buttonIgnore.Width + buttonCancel.Width + buttonHelp.Width) + spaceInterButtons) / 2;
                buttonCancel.Left = buttonIgnore.Right + spaceInterButtons;
                buttonHelp.Left = buttonCancel.Right + spaceInterButtons;
                buttonCancel.Top = buttonHelp.Top = buttonIgnore.Top;

                buttonIgnore.Visible = true;
                buttonCancel.Visible = true;
                buttonHelp.Visible = true;
                buttonIgnore.Enabled = true;
                buttonCancel.Enabled = true;
                buttonHelp.Enabled = true;
            }

            else if (dialogBoxStyle == DialogBoxUtility.DialogBoxStyle.IgnoreCancel)
            {
                // "IgnoreCancel" display
                buttonContinue.Enabled = false;
                buttonOk.Enabled = false;
                buttonHelp.Enabled = false;

                buttonContinue.Visible = false;
                buttonOk.Visible = false;
                buttonHelp.Visible = false;

                // Two buttons are centred on their combined width, and Cancel follows Ignore after
                // the 6-pixel gap.
                buttonIgnore.Left = (this.Width - (buttonIgnore.Width + buttonCancel.Width)) / 2;
                buttonCancel.Left = buttonIgnore.Right + spaceInterButtons;
                buttonCancel.Top = buttonIgnore.Top;

                buttonIgnore.Visible = true;
                buttonCancel.Visible = true;
                buttonIgnore.Enabled = true;
                buttonCancel.Enabled = true;
            }
            else if (dialogBoxStyle == DialogBoxUtility.DialogBoxStyle.ContinueIgnoreCancelHelp)
            {
                // "ContinueIgnoreCancelHelp" display
                buttonOk.Enabled = false;

                buttonOk.Visible = false;

                // Same scheme for four buttons; with a 300-pixel bar and four 60-pixel buttons:
                // (300 - 240 + 6) / 2 = 33, then 99, 165 and 231.
                buttonContinue.Left = (this.Width - (buttonContinue.Width + buttonIgnore.Width + buttonCancel.Width + buttonHelp.Width) + spaceInterButtons) / 2;
                buttonIgnore.Left = buttonContinue.Right + spaceInterButtons;
                buttonCancel.Left = buttonIgnore.Right + spaceInterButtons;
                buttonHelp.Left = buttonCancel.Right + spaceInterButtons;
                buttonIgnore.Top = buttonHelp.Top = buttonCancel.Top = buttonContinue.Top;

                buttonCancel.Visible = true;
                buttonContinue.Visible = true;
                buttonIgnore.Visible = true;
                buttonHelp.Visible = true;
                buttonCancel.Enabled = true;
                buttonContinue.Enabled = true;
                buttonIgnore.Enabled = true;
                buttonHelp.Enabled = true;
            }
            else if (dialogBoxStyle == DialogBoxUtility.DialogBoxStyle.ContinueIgnoreCancel)
            {
                // "ContinueIgnoreCancel" display
                buttonOk.Enabled = false;
                buttonHelp.Enabled = false;

                buttonOk.Visible = false;
                buttonHelp.Visible = false;

                // Three buttons are centred on their combined width without the gap term, then
                // spaced one gap apart.
                buttonContinue.Left = (this.Width - (buttonContinue.Width + buttonIgnore.Width + buttonCancel.Width)) / 2;
                buttonIgnore.Left = buttonContinue.Right + spaceInterButtons;
                buttonCancel.Left = buttonIgnore.Right + spaceInterButtons;
                buttonIgnore.Top = buttonContinue.Top = buttonCancel.Top;

                buttonContinue.Visible = true;
                buttonIgnore.Visible = true;
                buttonCancel.Visible = true;
                buttonContinue.Enabled = true;
                buttonIgnore.Enabled = true;
                buttonCancel.Enabled = true;
            }
        }

        /// <summary>
        /// Gets or sets the style of the commandBar.
        /// </summary>
        [Description("Predefined DialogResult Box")]
        public DialogBoxUtility.DialogBoxStyle DialogBoxStyle
        {
            get
            {
                return this.dialogBoxStyle;
            }

            set
            {
                // Storing the field alone only changes what the next paint pass lays out; Refresh
                // forces that pass now, so the visible buttons match the new style immediately.
                this.dialogBoxStyle = value;
                // Force the refresh
                this.Refresh();
            }
        }

        /// <summary>
        /// Method to intercept click on buttons.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs.</param>
        private void OnClick(object sender, System.EventArgs e)
        {
            // Only the five buttons of this bar have this handler attached, so the sender is
            // always one of them.
            Button buttonClicked = (Button)sender;
            // Cancel is the fallback if the sender matches none of the buttons below.
            DialogBoxUtility.DialogBoxResult result = DialogBoxUtility.DialogBoxResult.Cancel;

            // This test stands apart from the chain below; when OK is clicked none of the later
            // comparisons match, so the result stays OK.
            if (buttonClicked == buttonOk)
            {
                result = DialogBoxUtility.DialogBoxResult.OK;
            }

            if (buttonClicked == buttonIgnore)
            {
                result = DialogBoxUtility.DialogBoxResult.Ignore;
            }
            else if (buttonClicked == buttonCancel)
            {
                result = DialogBoxUtility.DialogBoxResult.Cancel;
            }
            else if (buttonClicked == buttonContinue)
            {
                result = DialogBoxUtility.DialogBoxResult.Continue;
            }
            else if (buttonClicked == buttonHelp)
            {
                result = DialogBoxUtility.DialogBoxResult.Help;
            }

            // The enum value is sent as an int to match the delegate signature, together with the
            // clicked button as the sender.
            this.ButtonClickedEvent(sender, (int)result);
        }

        /// <summary>
        /// Method to intercept key enter and escape.
        /// </summary>
        /// <param name="sender">Sender objects.</param>
        /// <param name="e">Keyevent.</param>
        public void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Manage default buttons
            if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Return))
            {
                // Enter reports Ignore when the Ignore button is visible and OK when the OK button
                // is visible; visibility comes from the last paint pass, so the shortcut follows
                // the current style.
                if (buttonIgnore.Visible)
                {
                    this.ButtonClickedEvent(sender, (int)DialogBoxUtility.DialogBoxResult.Ignore);
                }

                if (buttonOk.Visible)
                {
                    this.ButtonClickedEvent(sender, (int)DialogBoxUtility.DialogBoxResult.OK);
                }
            }

            // Escape reports Cancel in every style, including the OK and OKHelp styles, where the
            // Cancel button is hidden.
            if (e.KeyCode == Keys.Escape)
            {
                this.ButtonClickedEvent(sender, (int)DialogBoxUtility.DialogBoxResult.Cancel);
            }

            // F1 reports Help whether or not the Help button is shown.
            if (e.KeyCode == Keys.F1)
            {
                this.ButtonClickedEvent(sender, (int)DialogBoxUtility.DialogBoxResult.Help);
            }
        }

        /// <summary>
        /// Dispose method to remove the memory.
        /// </summary>
        /// <param name="disposing">Flag to check disposing initiated.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the buttons are child controls and go
            // through the base Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompatibilityCommandBar));
            this.buttonContinue = new System.Windows.Forms.Button();
            this.buttonIgnore = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // buttonContinue
            resources.ApplyResources(this.buttonContinue, "buttonContinue");
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.UseVisualStyleBackColor = true;
            this.buttonContinue.Click += new System.EventHandler(this.OnClick);

            // buttonIgnore
            resources.ApplyResources(this.buttonIgnore, "buttonIgnore");
            this.buttonIgnore.Name = "buttonIgnore";
            this.buttonIgnore.UseVisualStyleBackColor = true;
            this.buttonIgnore.Click += new System.EventHandler(this.OnClick);

            // buttonOk
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.OnClick);

            // buttonCancel
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnClick);

            // buttonHelp
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.OnClick);

            // CompatibilityCommandBar
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonIgnore);
            this.Controls.Add(this.buttonContinue);
            this.Name = "CompatibilityCommandBar";
            this.ResumeLayout(false);
        }
    }
}
