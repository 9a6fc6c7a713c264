// Stand-in for the missing third-party WinForms library: CheckBoxAdv (a CheckBox that can show a checked/unchecked image instead of the box).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class CheckBoxAdv : CheckBox, System.ComponentModel.ISupportInitialize
    {
        private int initializing;

        /// <summary>Designer initialisation starts: layout is suspended until EndInit.</summary>
        public void BeginInit()
        {
            if (initializing++ == 0)
            {
                SuspendLayout();
            }
        }

        /// <summary>Designer initialisation ends: layout resumes and the control repaints.</summary>
        public void EndInit()
        {
            if (initializing > 0 && --initializing == 0)
            {
                ResumeLayout(true);
                Invalidate();
            }
        }

        private Image checkedImage;
        private Image uncheckedImage;
        private bool imageCheckBox;

        public CheckBoxAdv()
        {
            ImageCheckBoxSize = new Size(16, 16);
            BorderColor = SystemColors.ControlDark;
            HotBorderColor = SystemColors.Highlight;
            ShadowColor = Color.Black;
            ThemesEnabled = true;
        }

        /// <summary>Raised with the new state whenever Checked changes.</summary>
        public new event CheckedChangedEventHandler CheckedChanged;

        /// <summary>
        /// BorderColor, HotBorderColor, BorderStyle, GradientStart, GradientEnd, ShadowColor,
        /// ShadowOffset and ThemesEnabled are only stored in this stub. OnPaint never reads them:
        /// without an image it falls back to the plain CheckBox drawing. Syncfusion's CheckBoxAdv
        /// uses such settings when it paints.
        /// </summary>
        public Color BorderColor { get; set; }

        public Color HotBorderColor { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public Color GradientStart { get; set; }

        public Color GradientEnd { get; set; }

        public Color ShadowColor { get; set; }

        public Point ShadowOffset { get; set; }

        public bool ThemesEnabled { get; set; }

        public Image CheckedImage
        {
            get { return checkedImage; }
            set { checkedImage = value; Invalidate(); }
        }

        public Image UncheckedImage
        {
            get { return uncheckedImage; }
            set { uncheckedImage = value; Invalidate(); }
        }

        /// <summary>Shows CheckedImage/UncheckedImage instead of the check box.</summary>
        public bool ImageCheckBox
        {
            get { return imageCheckBox; }
            set { imageCheckBox = value; Invalidate(); }
        }

        public Size ImageCheckBoxSize { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            Invalidate();
            CheckedChangedEventHandler handler = CheckedChanged;
            if (handler != null)
            {
                handler(this, new CheckedChangedEventArgs(CheckState));
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Image image = Checked ? checkedImage : uncheckedImage;
            if (!imageCheckBox || image == null)
            {
                base.OnPaint(pevent);
                return;
            }
            Color back = BackColor == Color.Transparent && Parent != null ? Parent.BackColor : BackColor;
            using (Brush b = new SolidBrush(back))
            {
                pevent.Graphics.FillRectangle(b, ClientRectangle);
            }
            Size size = ImageCheckBoxSize.IsEmpty ? image.Size : ImageCheckBoxSize;
            int x = (Width - size.Width) / 2;
            int y = (Height - size.Height) / 2;
            pevent.Graphics.DrawImage(image, new Rectangle(x, y, size.Width, size.Height));
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(pevent.Graphics, Text, Font, new Point(x + size.Width + 2, y), ForeColor);
            }
        }
    }
}
