using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroNix.Diagnostic
{
    /// <summary>
    /// One line of the diagnostics summary: a name (LabelText, drawn in LabelNameColor) and the
    /// value the summary panel fills in (LabelValue).
    /// </summary>
    public class SummaryLabelValueControl : UserControl
    {
        private readonly Label lblName;
        private readonly Label lblValue;

        public SummaryLabelValueControl()
        {
            lblName = new Label { Name = "lblName", AutoSize = false, Dock = DockStyle.Left, Width = 200, TextAlign = ContentAlignment.MiddleLeft, Font = new Font("Arial", 9F, FontStyle.Bold) };
            lblValue = new Label { Name = "lblValue", AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font("Arial", 9F) };
            Controls.Add(lblValue);
            Controls.Add(lblName);
            Size = new Size(420, 24);
        }

        /// <summary>Name of the value shown.</summary>
        [DefaultValue("")]
        public string LabelText
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        /// <summary>The value shown beside the name.</summary>
        [DefaultValue("")]
        public string LabelValue
        {
            get { return lblValue.Text; }
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() => LabelValue = value));
                    return;
                }
                lblValue.Text = value;
            }
        }

        /// <summary>Colour of the name.</summary>
        public Color LabelNameColor
        {
            get { return lblName.ForeColor; }
            set { lblName.ForeColor = value; }
        }
    }
}
