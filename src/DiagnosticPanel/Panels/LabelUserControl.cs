using System;
using System.Drawing;
using System.Windows.Forms;

namespace DiagnosticPanel.Panels
{
    /// <summary>
    /// A notification row that only shows a text, for example "No fault" when a notification
    /// panel has nothing to list. It takes part in selection like the other rows.
    /// </summary>
    public class LabelUserControl : UserControl, INotificationControl
    {
        private readonly Label label;

        private bool isSelected;

        public LabelUserControl()
        {
            this.label = new Label();
            this.SuspendLayout();
            this.label.Dock = DockStyle.Fill;
            this.label.TextAlign = ContentAlignment.MiddleCenter;
            this.label.BackColor = Color.Transparent;
            this.label.Name = "label";
            this.label.Click += this.OnClicked;
            this.Controls.Add(this.label);
            this.BackColor = Color.White;
            this.Size = new Size(400, 40);
            this.Name = "LabelUserControl";
            this.Click += this.OnClicked;
            this.ResumeLayout(false);
        }

        public event SelectionChange SelectionChanged;

        public event ProbableCauseMouseHover ProbableCauseMouseHovered;

        public string Id { get; set; }

        public int Key { get; set; }

        /// <summary>
        /// Text shown.
        /// </summary>
        public string LabelText
        {
            get { return this.label.Text; }
            set { this.label.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Font of the text.
        /// </summary>
        public Font LabelFont
        {
            get { return this.label.Font; }
            set { this.label.Font = value; }
        }

        /// <summary>
        /// Colour of the text.
        /// </summary>
        public Color LabelForeColor
        {
            get { return this.label.ForeColor; }
            set { this.label.ForeColor = value; }
        }

        /// <summary>
        /// Only kept: the label is a notice ("no alarms"), no notification, so selecting it asks the
        /// presenter for no cause or parameters (SelectionChanged is never raised).
        /// </summary>
        public bool Selected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;
            }
        }

        public Color HighLightColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        public Color BorderColor { get; set; }

        /// <summary>
        /// Draws the border in BorderColor when one is set.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.BorderColor != Color.Empty)
            {
                using (Pen pen = new Pen(this.BorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
        }

        private void OnClicked(object sender, EventArgs e)
        {
            this.Selected = true;
        }
    }
}
