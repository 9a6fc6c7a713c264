// Stand-in for the missing GUI library: PSLinearGauge, a bar gauge with a scale (value between MinValue and MaxValue).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace GUILibrary.Controls.Monitoring
{
    /// <summary>
    /// Horizontal or vertical bar: an inner rectangle filled with InteriorColor up to Value
    /// (clamped to MinValue..MaxValue), major and minor scale lines with numbers, and a caption.
    /// </summary>
    public class PSLinearGauge : PSGauge
    {
        /// <summary>
        /// Draws a bar gauge. Each property setter stores its field through SetAndInvalidate, so a
        /// changed value repaints. OnPaint draws, in order: an optional gradient background, the
        /// inner bar in InnerRectFillColor, the part filled up to FillRatio (from the left, or from
        /// the bottom when vertical), major and minor ticks with numbers, the caption and the
        /// border. FillRatio is 0 when the range is empty or inverted, and is otherwise clamped to
        /// 0..1. MajorScaleLinesNumber is kept at 2 or more, so the step count used as a divisor is
        /// at least 1. With 6 major lines over 0..100, the numbers read 0, 20, 40, 60, 80 and 100
        /// (format "0.##", current culture), and 9 minor lines put a tick every 1/50 of the bar.
        /// </summary>
        private Color borderColor = Color.DimGray;
        private bool borderVisible;
        private string caption;
        private Color captionColor = Color.Black;
        private Font captionFont = new Font("Arial", 10F);
        private int captionGap = 10;
        private Color innerRectFillColor = Color.Gainsboro;
        private int innerRectMargin = 15;
        private int innerRectThickness = 10;
        private Color interiorColor = Color.LawnGreen;
        private bool isBackColorGradient;
        private Color majorColor = Color.DimGray;
        private int majorLength = 5;
        private int majorNumber = 6;
        private int majorWidth = 2;
        private Color minorColor = Color.DarkGray;
        private int minorLength = 2;
        private int minorNumber = 9;
        private int minorWidth = 1;
        private Color numbersColor = Color.DimGray;
        private Font numbersFont = new Font("Arial", 8F);
        private int numbersGap = 10;
        private Orientation orientation = Orientation.Horizontal;
        private int scaleLinesGap = 3;
        private bool scaleLinesVisible = true;

        public Color BorderColor { get { return borderColor; } set { SetAndInvalidate(ref borderColor, value); } }
        public bool BorderVisible { get { return borderVisible; } set { SetAndInvalidate(ref borderVisible, value); } }
        public string Caption { get { return caption; } set { SetAndInvalidate(ref caption, value); } }
        public Color CaptionColor { get { return captionColor; } set { SetAndInvalidate(ref captionColor, value); } }
        public Font CaptionFont { get { return captionFont; } set { SetAndInvalidate(ref captionFont, value ?? Font); } }
        public int CaptionGap { get { return captionGap; } set { SetAndInvalidate(ref captionGap, value); } }
        public Color InnerRectFillColor { get { return innerRectFillColor; } set { SetAndInvalidate(ref innerRectFillColor, value); } }
        public int InnerRectMargin { get { return innerRectMargin; } set { SetAndInvalidate(ref innerRectMargin, value); } }
        public int InnerRectThickness { get { return innerRectThickness; } set { SetAndInvalidate(ref innerRectThickness, value); } }
        public Color InteriorColor { get { return interiorColor; } set { SetAndInvalidate(ref interiorColor, value); } }
        public bool IsBackColorGradient { get { return isBackColorGradient; } set { SetAndInvalidate(ref isBackColorGradient, value); } }
        public Color MajorScaleLinesColor { get { return majorColor; } set { SetAndInvalidate(ref majorColor, value); } }
        public int MajorScaleLinesLength { get { return majorLength; } set { SetAndInvalidate(ref majorLength, value); } }
        public int MajorScaleLinesNumber { get { return majorNumber; } set { SetAndInvalidate(ref majorNumber, Math.Max(2, value)); } }
        public int MajorScaleLinesWidth { get { return majorWidth; } set { SetAndInvalidate(ref majorWidth, value); } }
        public Color MinorScaleLinesColor { get { return minorColor; } set { SetAndInvalidate(ref minorColor, value); } }
        public int MinorScaleLinesLength { get { return minorLength; } set { SetAndInvalidate(ref minorLength, value); } }
        public int MinorScaleLinesNumber { get { return minorNumber; } set { SetAndInvalidate(ref minorNumber, Math.Max(0, value)); } }
        public int MinorScaleLinesWidth { get { return minorWidth; } set { SetAndInvalidate(ref minorWidth, value); } }
        public Color NumbersColor { get { return numbersColor; } set { SetAndInvalidate(ref numbersColor, value); } }
        public Font NumbersFont { get { return numbersFont; } set { SetAndInvalidate(ref numbersFont, value ?? Font); } }
        public int NumbersGap { get { return numbersGap; } set { SetAndInvalidate(ref numbersGap, value); } }
        public Orientation Orientation { get { return orientation; } set { SetAndInvalidate(ref orientation, value); } }
        public int ScaleLinesGap { get { return scaleLinesGap; } set { SetAndInvalidate(ref scaleLinesGap, value); } }
        public bool ScaleLinesVisible { get { return scaleLinesVisible; } set { SetAndInvalidate(ref scaleLinesVisible, value); } }

        /// <summary>Share (0..1) of the bar filled by Value.</summary>
        [Browsable(false)]
        public double FillRatio
        {
            get
            {
                if (maxValue <= minValue)
                {
                    return 0;
                }
                return Math.Max(0, Math.Min(1, (value - minValue) / (maxValue - minValue)));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            bool horizontal = orientation == Orientation.Horizontal;

            if (isBackColorGradient && Width > 0 && Height > 0)
            {
                using (LinearGradientBrush back = new LinearGradientBrush(ClientRectangle, BackColor, ControlPaint.Light(BackColor), horizontal ? 90F : 0F))
                {
                    g.FillRectangle(back, ClientRectangle);
                }
            }

            Rectangle bar = horizontal
                ? new Rectangle(innerRectMargin, (Height - innerRectThickness) / 2, Math.Max(1, Width - 2 * innerRectMargin), innerRectThickness)
                : new Rectangle((Width - innerRectThickness) / 2, innerRectMargin, innerRectThickness, Math.Max(1, Height - 2 * innerRectMargin));
            using (SolidBrush fill = new SolidBrush(innerRectFillColor))
            {
                g.FillRectangle(fill, bar);
            }
            Rectangle filled = horizontal
                ? new Rectangle(bar.X, bar.Y, (int)(bar.Width * FillRatio), bar.Height)
                : new Rectangle(bar.X, bar.Bottom - (int)(bar.Height * FillRatio), bar.Width, (int)(bar.Height * FillRatio));
            using (SolidBrush interior = new SolidBrush(interiorColor))
            {
                g.FillRectangle(interior, filled);
            }

            if (scaleLinesVisible)
            {
                int steps = majorNumber - 1;
                using (Pen majorPen = new Pen(majorColor, majorWidth))
                using (Pen minorPen = new Pen(minorColor, minorWidth))
                {
                    for (int i = 0; i <= steps; i++)
                    {
                        float ratio = (float)i / steps;
                        DrawTick(g, majorPen, bar, ratio, majorLength, horizontal);
                        double number = minValue + (maxValue - minValue) * ratio;
                        string text = number.ToString("0.##", CultureInfo.CurrentCulture);
                        PointF at = horizontal
                            ? new PointF(bar.X + bar.Width * ratio, bar.Bottom + scaleLinesGap + majorLength + numbersGap)
                            : new PointF(bar.Right + scaleLinesGap + majorLength + numbersGap + 8, bar.Bottom - bar.Height * ratio);
                        DrawCenteredText(g, text, numbersFont, numbersColor, at);
                        if (i < steps)
                        {
                            for (int m = 1; m <= minorNumber; m++)
                            {
                                float minorRatio = ratio + (float)m / ((minorNumber + 1) * steps);
                                DrawTick(g, minorPen, bar, minorRatio, minorLength, horizontal);
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(caption))
            {
                PointF at = horizontal
                    ? new PointF(Width / 2F, bar.Y - captionGap - captionFont.Height / 2F)
                    : new PointF(Width / 2F, captionGap / 2F + captionFont.Height / 2F);
                DrawCenteredText(g, caption, captionFont, captionColor, at);
            }

            if (borderVisible)
            {
                using (Pen border = new Pen(borderColor))
                {
                    g.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        private void DrawTick(Graphics g, Pen pen, Rectangle bar, float ratio, int length, bool horizontal)
        {
            if (horizontal)
            {
                float x = bar.X + bar.Width * ratio;
                g.DrawLine(pen, x, bar.Bottom + scaleLinesGap, x, bar.Bottom + scaleLinesGap + length);
            }
            else
            {
                float y = bar.Bottom - bar.Height * ratio;
                g.DrawLine(pen, bar.Right + scaleLinesGap, y, bar.Right + scaleLinesGap + length, y);
            }
        }
    }
}
