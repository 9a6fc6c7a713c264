// Stand-in for the missing common panels library: IoToggleButton, a small on/off indicator of an input or output.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CommonDtmPanels.src.Common
{
    /// <summary>
    /// Shows the state of a digital input or output as a toggle: a rounded track with a knob on
    /// the right (on, coloured) or on the left (off, grey). A click flips the state only when
    /// ReadOnly is false.
    /// </summary>
    public class IoToggleButton : Control
    {
        private bool toggleValue;

        public IoToggleButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            OnColor = Color.FromArgb(61, 205, 88);
            OffColor = Color.FromArgb(190, 190, 190);
            ReadOnly = true;
            Size = new Size(40, 18);
        }

        /// <summary>Raised when ToggleValue changes.</summary>
        public event EventHandler ToggleValueChanged;

        [DefaultValue(false)]
        public bool ToggleValue
        {
            get { return toggleValue; }
            set
            {
                if (toggleValue != value)
                {
                    toggleValue = value;
                    Invalidate();
                    EventHandler handler = ToggleValueChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Color OnColor { get; set; }

        public Color OffColor { get; set; }

        /// <summary>The user cannot change the state by clicking.</summary>
        [DefaultValue(true)]
        public bool ReadOnly { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!ReadOnly && Enabled)
            {
                ToggleValue = !ToggleValue;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int height = Math.Max(4, Height - 2);
            int width = Math.Max(height + 2, Width - 2);
            Rectangle track = new Rectangle(1, (Height - height) / 2, width - 1, height - 1);
            Color trackColor = toggleValue ? OnColor : OffColor;
            if (!Enabled)
            {
                trackColor = ControlPaint.Light(trackColor);
            }
            using (GraphicsPath path = RoundedRectangle(track, track.Height / 2))
            using (Brush brush = new SolidBrush(trackColor))
            {
                g.FillPath(brush, path);
            }
            int knobSize = track.Height - 4;
            int knobX = toggleValue ? track.Right - knobSize - 2 : track.Left + 2;
            using (Brush knob = new SolidBrush(Color.White))
            {
                g.FillEllipse(knob, knobX, track.Top + 2, knobSize, knobSize);
            }
        }

        private static GraphicsPath RoundedRectangle(Rectangle bounds, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int diameter = Math.Max(1, radius * 2);
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 90, 180);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 180);
            path.CloseFigure();
            return path;
        }
    }
}
