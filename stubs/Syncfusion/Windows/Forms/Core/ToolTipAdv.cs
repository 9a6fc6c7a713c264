// Stand-in for the missing third-party WinForms library: ToolTipAdv (a tooltip popup shown at a screen point on demand).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms
{
    public class ToolTipAdv : Component
    {
        private readonly Control owner;
        private PopupForm popup;

        public ToolTipAdv()
            : this(null)
        {
        }

        public ToolTipAdv(Control owner)
        {
            this.owner = owner;
            BackgroundColor = new BrushInfo(SystemColors.Info);
            ForeColor = SystemColors.InfoText;
            BorderStyle = BorderStyle.FixedSingle;
            Font = SystemFonts.DefaultFont;
        }

        public event EventHandler PopupClosed;

        public string Text { get; set; }

        public BrushInfo BackgroundColor { get; set; }

        public Color ForeColor { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public Font Font { get; set; }

        /// <summary>Shows the text in a small topmost window at <paramref name="screenLocation"/>.</summary>
        public void ShowPopup(Point screenLocation)
        {
            HidePopup(PopupCloseType.Done);
            popup = new PopupForm(this);
            popup.Location = screenLocation;
            popup.Show(owner != null ? owner.FindForm() : null);
        }

        public void HidePopup()
        {
            HidePopup(PopupCloseType.Done);
        }

        public void HidePopup(PopupCloseType closeType)
        {
            if (popup == null)
            {
                return;
            }
            popup.Close();
            popup.Dispose();
            popup = null;
            EventHandler handler = PopupClosed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HidePopup(PopupCloseType.Canceled);
            }
            base.Dispose(disposing);
        }

        private sealed class PopupForm : Form
        {
            private readonly ToolTipAdv tip;

            public PopupForm(ToolTipAdv tip)
            {
                this.tip = tip;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                Font = tip.Font;
                Size size = TextRenderer.MeasureText(tip.Text ?? string.Empty, Font);
                ClientSize = new Size(size.Width + 8, size.Height + 6);
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Rectangle r = ClientRectangle;
                if (tip.BackgroundColor != null)
                {
                    tip.BackgroundColor.Fill(e.Graphics, r);
                }
                TextRenderer.DrawText(e.Graphics, tip.Text ?? string.Empty, Font, new Point(4, 3), tip.ForeColor);
                if (tip.BorderStyle != BorderStyle.None)
                {
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, r.Width - 1, r.Height - 1);
                }
            }
        }
    }
}
