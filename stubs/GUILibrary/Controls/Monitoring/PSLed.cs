// Stand-in for the missing GUI library: PSLed, a round status lamp (on/off gradient, two rings, caption).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GUILibraryInterfaces.Common;

namespace GUILibrary.Controls.Monitoring
{
    /// <summary>
    /// Round lamp centred on Center: filled with the "on" or "off" gradient according to
    /// LogicalValue, an outer and an inner ring, and LedCaption drawn beside it.
    /// </summary>
    public class PSLed : PSControl
    {
        private Point center = new Point(50, 50);
        private Color innerArcColor = Color.White;
        private float innerArcRadius = 7F;
        private short innerArcWidth = 2;
        private Color outerArcColor = Color.DarkGray;
        private float outerArcRadius = 10F;
        private short outerArcWidth = 1;
        private string ledCaption;
        private Color ledCaptionColor = Color.DimGray;
        private short ledCaptionGap = 8;
        private LedCaptionPosition ledCaptionPosition = LedCaptionPosition.BELOW;
        private float offAngle = 45F;
        private Color offColor1 = Color.White;
        private Color offColor2 = Color.Red;
        private float onAngle = 45F;
        private Color onColor1 = Color.White;
        private Color onColor2 = Color.Green;
        private LedLogicalValue logicalValue = LedLogicalValue.FALSE;
        private byte opacity = 100;
        private readonly PropertyModel psLogicalValue = new PropertyModel(0);

        public PSLed()
        {
        }

        /// <summary>Raised when LogicalValue changes.</summary>
        public event EventHandler LogicalValueChanged;

        public Point Center { get { return center; } set { SetAndInvalidate(ref center, value); } }
        public Color InnerArcColor { get { return innerArcColor; } set { SetAndInvalidate(ref innerArcColor, value); } }
        public float InnerArcRadius { get { return innerArcRadius; } set { SetAndInvalidate(ref innerArcRadius, value); } }
        public short InnerArcWidth { get { return innerArcWidth; } set { SetAndInvalidate(ref innerArcWidth, value); } }
        public Color OuterArcColor { get { return outerArcColor; } set { SetAndInvalidate(ref outerArcColor, value); } }
        public float OuterArcRadius { get { return outerArcRadius; } set { SetAndInvalidate(ref outerArcRadius, value); } }
        public short OuterArcWidth { get { return outerArcWidth; } set { SetAndInvalidate(ref outerArcWidth, value); } }
        public string LedCaption { get { return ledCaption; } set { SetAndInvalidate(ref ledCaption, value); } }
        public Color LedCaptionColor { get { return ledCaptionColor; } set { SetAndInvalidate(ref ledCaptionColor, value); } }
        public short LedCaptionGap { get { return ledCaptionGap; } set { SetAndInvalidate(ref ledCaptionGap, value); } }
        public LedCaptionPosition LedCaptionPosition { get { return ledCaptionPosition; } set { SetAndInvalidate(ref ledCaptionPosition, value); } }
        public float LedOffModeGradientAngle { get { return offAngle; } set { SetAndInvalidate(ref offAngle, value); } }
        public Color LedOffModeGradientColor1 { get { return offColor1; } set { SetAndInvalidate(ref offColor1, value); } }
        public Color LedOffModeGradientColor2 { get { return offColor2; } set { SetAndInvalidate(ref offColor2, value); } }
        public float LedOnModeGradientAngle { get { return onAngle; } set { SetAndInvalidate(ref onAngle, value); } }
        public Color LedOnModeGradientColor1 { get { return onColor1; } set { SetAndInvalidate(ref onColor1, value); } }
        public Color LedOnModeGradientColor2 { get { return onColor2; } set { SetAndInvalidate(ref onColor2, value); } }

        /// <summary>Opacity of the lamp in percent (0..100).</summary>
        public byte Opacity { get { return opacity; } set { SetAndInvalidate(ref opacity, Math.Min((byte)100, value)); } }

        public LedLogicalValue LogicalValue
        {
            get
            {
                return logicalValue;
            }
            set
            {
                if (logicalValue != value)
                {
                    logicalValue = value;
                    Invalidate();
                    EventHandler handler = LogicalValueChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>True when LogicalValue is TRUE.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsOn
        {
            get { return logicalValue == LedLogicalValue.TRUE; }
            set { LogicalValue = value ? LedLogicalValue.TRUE : LedLogicalValue.FALSE; }
        }

        /// <summary>Model attribute bound to LogicalValue.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSLogicalValue
        {
            get { return psLogicalValue; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int alpha = opacity * 255 / 100;
            bool on = IsOn;
            Color color1 = Color.FromArgb(alpha, on ? onColor1 : offColor1);
            Color color2 = Color.FromArgb(alpha, on ? onColor2 : offColor2);
            float angle = on ? onAngle : offAngle;

            RectangleF outer = new RectangleF(center.X - outerArcRadius, center.Y - outerArcRadius, 2 * outerArcRadius, 2 * outerArcRadius);
            RectangleF inner = new RectangleF(center.X - innerArcRadius, center.Y - innerArcRadius, 2 * innerArcRadius, 2 * innerArcRadius);
            if (outer.Width > 0 && outer.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(outer, color1, color2, angle))
                {
                    g.FillEllipse(brush, outer);
                }
                if (outerArcWidth > 0)
                {
                    using (Pen pen = new Pen(outerArcColor, outerArcWidth))
                    {
                        g.DrawEllipse(pen, outer);
                    }
                }
            }
            if (inner.Width > 0 && innerArcWidth > 0)
            {
                using (Pen pen = new Pen(Color.FromArgb(alpha, innerArcColor), innerArcWidth))
                {
                    g.DrawArc(pen, inner, 180F, 90F);
                }
            }

            if (!string.IsNullOrEmpty(ledCaption))
            {
                SizeF size = g.MeasureString(ledCaption, Font);
                float gap = ledCaptionGap + outerArcRadius;
                PointF captionCenter;
                switch (ledCaptionPosition)
                {
                    case LedCaptionPosition.ABOVE:
                        captionCenter = new PointF(center.X, center.Y - gap - size.Height / 2);
                        break;
                    case LedCaptionPosition.LEFT:
                        captionCenter = new PointF(center.X - gap - size.Width / 2, center.Y);
                        break;
                    case LedCaptionPosition.RIGHT:
                        captionCenter = new PointF(center.X + gap + size.Width / 2, center.Y);
                        break;
                    default:
                        captionCenter = new PointF(center.X, center.Y + gap + size.Height / 2);
                        break;
                }
                DrawCenteredText(g, ledCaption, Font, ledCaptionColor, captionCenter);
            }
        }
    }
}
