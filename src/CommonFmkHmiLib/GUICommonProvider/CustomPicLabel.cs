using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonFmkHmiLib.GUICommonProvider
{
    /// <summary>
    /// A tile: a picture above a label. Name, text, colour, font style and image are given as
    /// properties and applied by UpdateLabelControl. Clicks and mouse moves on the picture or the
    /// label are raised by the tile itself.
    /// </summary>
    public class CustomPicLabel : UserControl
    {
        private readonly PictureBox pictureBox;
        private readonly Label label;

        public CustomPicLabel()
        {
            pictureBox = new PictureBox();
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox.BackColor = Color.Transparent;

            label = new Label();
            label.Dock = DockStyle.Bottom;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.AutoSize = false;
            label.Height = 30;
            label.BackColor = Color.Transparent;

            Controls.Add(pictureBox);
            Controls.Add(label);
            Size = new Size(95, 95);
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
            LabelForeColor = SystemColors.ControlText;
            LabelFontStyle = FontStyle.Regular;

            foreach (Control child in new Control[] { pictureBox, label })
            {
                child.Click += delegate (object sender, EventArgs e) { OnClick(e); };
                child.MouseHover += delegate (object sender, EventArgs e) { OnMouseHover(e); };
                child.MouseLeave += delegate (object sender, EventArgs e) { OnMouseLeave(e); };
                child.MouseEnter += delegate (object sender, EventArgs e) { OnMouseEnter(e); };
            }
        }

        /// <summary>Id of the tile (also its control Name).</summary>
        [DefaultValue(null)]
        public string LabelName { get; set; }

        [DefaultValue(null)]
        public string LabelText { get; set; }

        public Color LabelForeColor { get; set; }

        [DefaultValue(FontStyle.Regular)]
        public FontStyle LabelFontStyle { get; set; }

        [DefaultValue(null)]
        public Image ImageToSet { get; set; }

        /// <summary>The picture and the label of the tile.</summary>
        public PictureBox Picture
        {
            get { return pictureBox; }
        }

        /// <summary>Applies LabelName, LabelText, LabelForeColor, LabelFontStyle and ImageToSet.</summary>
        public virtual void UpdateLabelControl()
        {
            Name = LabelName ?? string.Empty;
            label.Text = LabelText ?? string.Empty;
            label.ForeColor = LabelForeColor;
            if (label.Font.Style != LabelFontStyle)
            {
                label.Font = new Font(label.Font, LabelFontStyle);
            }
            pictureBox.Image = ImageToSet;
        }
    }
}
