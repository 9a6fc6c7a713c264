// Stand-in for the missing common panels library: LabelControl, a label whose text, colour and font style are set as properties.
using System.Drawing;
using System.Windows.Forms;

namespace CommonDtmPanels.Services
{
    /// <summary>
    /// A user control showing one label. LabelText is its text, LabelForeColor its colour (the
    /// control's ForeColor when empty) and LabelFontStyle the style of the control's font;
    /// LabelName names the label.
    /// </summary>
    public class LabelControl : UserControl
    {
        private readonly Label label;
        private Color labelForeColor = Color.Empty;
        private FontStyle labelFontStyle = FontStyle.Regular;

        public LabelControl()
        {
            label = new Label { Dock = DockStyle.Fill, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Name = "label" };
            Controls.Add(label);
        }

        public string LabelName
        {
            get { return label.Name; }
            set { label.Name = value ?? "label"; }
        }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value ?? string.Empty; }
        }

        public Color LabelForeColor
        {
            get { return labelForeColor; }
            set
            {
                labelForeColor = value;
                label.ForeColor = value.IsEmpty ? ForeColor : value;
            }
        }

        public FontStyle LabelFontStyle
        {
            get { return labelFontStyle; }
            set
            {
                labelFontStyle = value;
                label.Font = new Font(Font, value);
            }
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            base.OnForeColorChanged(e);
            if (labelForeColor.IsEmpty)
            {
                label.ForeColor = ForeColor;
            }
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            label.Font = new Font(Font, labelFontStyle);
        }
    }
}
