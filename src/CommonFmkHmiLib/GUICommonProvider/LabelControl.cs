using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonFmkHmiLib.GUICommonProvider
{
    /// <summary>
    /// A label whose name, text, colour and font style are given as properties and applied by
    /// UpdateLabelControl (its Name is LabelName, so it can be found in a Controls collection).
    /// </summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
            Margin = new Padding(3, 3, 12, 3);
            LabelForeColor = SystemColors.ControlText;
            LabelFontStyle = FontStyle.Regular;
        }

        /// <summary>Id of the label (also its control Name).</summary>
        [DefaultValue(null)]
        public string LabelName { get; set; }

        [DefaultValue(null)]
        public string LabelText { get; set; }

        public Color LabelForeColor { get; set; }

        [DefaultValue(FontStyle.Regular)]
        public FontStyle LabelFontStyle { get; set; }

        /// <summary>Applies LabelName, LabelText, LabelForeColor and LabelFontStyle.</summary>
        public virtual void UpdateLabelControl()
        {
            Name = LabelName ?? string.Empty;
            Text = LabelText ?? string.Empty;
            ForeColor = LabelForeColor;
            if (Font.Style != LabelFontStyle)
            {
                Font = new Font(Font, LabelFontStyle);
            }
        }
    }
}
