// Stand-in for the missing GUI library: PSAngularGauge, a needle gauge with coloured ranges, a graduated scale and captions.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GUILibrary.Controls.Monitoring
{
    /// <summary>
    /// Needle gauge around Center: a base arc from BaseArcStart over BaseArcSweep degrees, up to
    /// the coloured ranges of the *Array properties (the Range* properties edit the range at
    /// RangeIndex), scale lines and numbers, the needle at Value and the captions of the
    /// Caption*Array properties (the Caption* properties edit the one at CaptionIndex).
    /// </summary>
    public class PSAngularGauge : PSGauge
    {
        private const int RangeCount = 5;

        private Point center = new Point(100, 100);
        private Color baseArcColor = Color.Gray;
        private int baseArcRadius = 80;
        private int baseArcStart = 135;
        private int baseArcSweep = 270;
        private int baseArcWidth = 2;
        private Color needleColor1 = Color.Gainsboro;
        private Color needleColor2 = Color.DimGray;
        private int needleRadius = 80;
        private int needleWidth = 2;
        private Color outerArcFillColor = Color.Gainsboro;
        private int outerArcRadius = 85;
        private bool outerArcVisible;
        private int outerArcWidth = 2;

        private int rangeIndex;
        private Color[] rangeColors = Filled(RangeCount, Color.LightGreen);
        private bool[] rangeEnabled = new bool[RangeCount];
        private double[] rangeStarts = new double[RangeCount];
        private double[] rangeEnds = new double[RangeCount];
        private int[] rangeInner = Filled(RangeCount, 70);
        private int[] rangeOuter = Filled(RangeCount, 80);

        private int captionIndex;
        private Color[] captionColors = { Color.Black };
        private Font[] captionFonts = { new Font("Arial", 9F) };
        private Point[] captionPositions = { new Point(10, 10) };
        private string[] captionTexts = { "Gauge" };

        private Color interColor = Color.Black;
        private int interInner = 73;
        private int interOuter = 80;
        private int interWidth = 1;
        private Color majorColor = Color.Black;
        private int majorInner = 70;
        private int majorOuter = 80;
        private int majorWidth = 2;
        private Color minorColor = Color.Gray;
        private int minorInner = 75;
        private int minorNumberOf = 9;
        private int minorOuter = 80;
        private int minorWidth = 1;
        private int majorNumberOf = 10;
        private Color numbersColor = Color.Black;
        private string numbersFormat = "F0";
        private int numbersRadius = 95;
        private int numbersRotation;
        private int numbersStartScaleLine;
        private int numbersStepScaleLines = 1;

        private static T[] Filled<T>(int count, T item)
        {
            T[] array = new T[count];
            for (int i = 0; i < count; i++)
            {
                array[i] = item;
            }
            return array;
        }

        private static T[] Grow<T>(T[] array, int index, T fill)
        {
            if (index < array.Length)
            {
                return array;
            }
            T[] grown = new T[index + 1];
            Array.Copy(array, grown, array.Length);
            for (int i = array.Length; i < grown.Length; i++)
            {
                grown[i] = fill;
            }
            return grown;
        }

        #region Base, value, needle

        public Point Center { get { return center; } set { SetAndInvalidate(ref center, value); } }
        public Color BaseArcColor { get { return baseArcColor; } set { SetAndInvalidate(ref baseArcColor, value); } }
        public int BaseArcRadius { get { return baseArcRadius; } set { SetAndInvalidate(ref baseArcRadius, value); } }
        public int BaseArcStart { get { return baseArcStart; } set { SetAndInvalidate(ref baseArcStart, value); } }
        public int BaseArcSweep { get { return baseArcSweep; } set { SetAndInvalidate(ref baseArcSweep, value); } }
        public int BaseArcWidth { get { return baseArcWidth; } set { SetAndInvalidate(ref baseArcWidth, value); } }
        public Color NeedleColor1 { get { return needleColor1; } set { SetAndInvalidate(ref needleColor1, value); } }
        public Color NeedleColor2 { get { return needleColor2; } set { SetAndInvalidate(ref needleColor2, value); } }
        public int NeedleRadius { get { return needleRadius; } set { SetAndInvalidate(ref needleRadius, value); } }
        public int NeedleWidth { get { return needleWidth; } set { SetAndInvalidate(ref needleWidth, value); } }
        public Color OuterArcFillColor { get { return outerArcFillColor; } set { SetAndInvalidate(ref outerArcFillColor, value); } }
        public int OuterArcRadius { get { return outerArcRadius; } set { SetAndInvalidate(ref outerArcRadius, value); } }
        public bool OuterArcVisible { get { return outerArcVisible; } set { SetAndInvalidate(ref outerArcVisible, value); } }
        public int OuterArcWidth { get { return outerArcWidth; } set { SetAndInvalidate(ref outerArcWidth, value); } }

        #endregion

        #region Ranges

        public int RangeIndex
        {
            get { return rangeIndex; }
            set { rangeIndex = Math.Max(0, value); EnsureRange(rangeIndex); }
        }

        private void EnsureRange(int index)
        {
            rangeColors = Grow(rangeColors, index, Color.LightGreen);
            rangeEnabled = Grow(rangeEnabled, index, false);
            rangeStarts = Grow(rangeStarts, index, 0D);
            rangeEnds = Grow(rangeEnds, index, 0D);
            rangeInner = Grow(rangeInner, index, 70);
            rangeOuter = Grow(rangeOuter, index, 80);
        }

        public Color RangeColor { get { return rangeColors[rangeIndex]; } set { rangeColors[rangeIndex] = value; Invalidate(); } }
        public bool RangeEnabled { get { return rangeEnabled[rangeIndex]; } set { rangeEnabled[rangeIndex] = value; Invalidate(); } }
        public double RangeStartValue { get { return rangeStarts[rangeIndex]; } set { rangeStarts[rangeIndex] = value; Invalidate(); } }
        public double RangeEndValue { get { return rangeEnds[rangeIndex]; } set { rangeEnds[rangeIndex] = value; Invalidate(); } }
        public int RangeInnerRadius { get { return rangeInner[rangeIndex]; } set { rangeInner[rangeIndex] = value; Invalidate(); } }
        public int RangeOuterRadius { get { return rangeOuter[rangeIndex]; } set { rangeOuter[rangeIndex] = value; Invalidate(); } }

        public Color[] RangesColorsArray { get { return rangeColors; } set { rangeColors = value ?? new Color[0]; EnsureRange(rangeIndex); Invalidate(); } }
        public bool[] RangesEnabledArray { get { return rangeEnabled; } set { rangeEnabled = value ?? new bool[0]; EnsureRange(rangeIndex); Invalidate(); } }
        public double[] RangesStartValuesArray { get { return rangeStarts; } set { rangeStarts = value ?? new double[0]; EnsureRange(rangeIndex); Invalidate(); } }
        public double[] RangesEndValuesArray { get { return rangeEnds; } set { rangeEnds = value ?? new double[0]; EnsureRange(rangeIndex); Invalidate(); } }
        public int[] RangeInnerRadiusArray { get { return rangeInner; } set { rangeInner = value ?? new int[0]; EnsureRange(rangeIndex); Invalidate(); } }
        public int[] RangeOuterRadiusArray { get { return rangeOuter; } set { rangeOuter = value ?? new int[0]; EnsureRange(rangeIndex); Invalidate(); } }

        #endregion

        #region Captions

        public int CaptionIndex
        {
            get { return captionIndex; }
            set { captionIndex = Math.Max(0, value); EnsureCaption(captionIndex); }
        }

        private void EnsureCaption(int index)
        {
            captionColors = Grow(captionColors, index, Color.Black);
            captionFonts = Grow(captionFonts, index, Font);
            captionPositions = Grow(captionPositions, index, Point.Empty);
            captionTexts = Grow(captionTexts, index, string.Empty);
        }

        public Color CaptionColor { get { return captionColors[captionIndex]; } set { captionColors[captionIndex] = value; Invalidate(); } }
        public Font CaptionFont { get { return captionFonts[captionIndex]; } set { captionFonts[captionIndex] = value; Invalidate(); } }
        public string CaptionText { get { return captionTexts[captionIndex]; } set { captionTexts[captionIndex] = value; Invalidate(); } }

        public Color[] CaptionColorsArray { get { return captionColors; } set { captionColors = value ?? new Color[0]; EnsureCaption(captionIndex); Invalidate(); } }
        public Font[] CaptionFontArray { get { return captionFonts; } set { captionFonts = value ?? new Font[0]; EnsureCaption(captionIndex); Invalidate(); } }
        public Point[] CaptionPositionsArray { get { return captionPositions; } set { captionPositions = value ?? new Point[0]; EnsureCaption(captionIndex); Invalidate(); } }
        public string[] CaptionTextsArray { get { return captionTexts; } set { captionTexts = value ?? new string[0]; EnsureCaption(captionIndex); Invalidate(); } }

        #endregion

        #region Scale

        public Color ScaleLinesInterColor { get { return interColor; } set { SetAndInvalidate(ref interColor, value); } }
        public int ScaleLinesInterInnerRadius { get { return interInner; } set { SetAndInvalidate(ref interInner, value); } }
        public int ScaleLinesInterOuterRadius { get { return interOuter; } set { SetAndInvalidate(ref interOuter, value); } }
        public int ScaleLinesInterWidth { get { return interWidth; } set { SetAndInvalidate(ref interWidth, value); } }
        public Color ScaleLinesMajorColor { get { return majorColor; } set { SetAndInvalidate(ref majorColor, value); } }
        public int ScaleLinesMajorInnerRadius { get { return majorInner; } set { SetAndInvalidate(ref majorInner, value); } }
        public int ScaleLinesMajorOuterRadius { get { return majorOuter; } set { SetAndInvalidate(ref majorOuter, value); } }
        public int ScaleLinesMajorWidth { get { return majorWidth; } set { SetAndInvalidate(ref majorWidth, value); } }
        public Color ScaleLinesMinorColor { get { return minorColor; } set { SetAndInvalidate(ref minorColor, value); } }
        public int ScaleLinesMinorInnerRadius { get { return minorInner; } set { SetAndInvalidate(ref minorInner, value); } }
        public int ScaleLinesMinorNumberOf { get { return minorNumberOf; } set { SetAndInvalidate(ref minorNumberOf, Math.Max(0, value)); } }
        public int ScaleLinesMinorOuterRadius { get { return minorOuter; } set { SetAndInvalidate(ref minorOuter, value); } }
        public int ScaleLinesMinorWidth { get { return minorWidth; } set { SetAndInvalidate(ref minorWidth, value); } }

        public Color ScaleNumbersColor { get { return numbersColor; } set { SetAndInvalidate(ref numbersColor, value); } }
        public string ScaleNumbersFormat { get { return numbersFormat; } set { SetAndInvalidate(ref numbersFormat, value); } }
        public int ScaleNumbersRadius { get { return numbersRadius; } set { SetAndInvalidate(ref numbersRadius, value); } }
        public int ScaleNumbersRotation { get { return numbersRotation; } set { SetAndInvalidate(ref numbersRotation, value); } }
        public int ScaleNumbersStartScaleLine { get { return numbersStartScaleLine; } set { SetAndInvalidate(ref numbersStartScaleLine, value); } }
        public int ScaleNumbersStepScaleLines { get { return numbersStepScaleLines; } set { SetAndInvalidate(ref numbersStepScaleLines, Math.Max(1, value)); } }

        #endregion

        /// <summary>Angle in degrees (GDI+ convention) at which a value sits on the scale.</summary>
        public float AngleOf(double scaleValue)
        {
            double span = maxValue - minValue;
            double ratio = span <= 0 ? 0 : Math.Max(0, Math.Min(1, (scaleValue - minValue) / span));
            return (float)(baseArcStart + baseArcSweep * ratio);
        }

        private PointF PointAt(float angle, float radius)
        {
            double radians = angle * Math.PI / 180.0;
            return new PointF(center.X + (float)(radius * Math.Cos(radians)), center.Y + (float)(radius * Math.Sin(radians)));
        }

        private static RectangleF Circle(Point c, float radius)
        {
            return new RectangleF(c.X - radius, c.Y - radius, 2 * radius, 2 * radius);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if (outerArcVisible && outerArcRadius > 0)
            {
                using (SolidBrush fill = new SolidBrush(outerArcFillColor))
                {
                    g.FillEllipse(fill, Circle(center, outerArcRadius));
                }
                if (outerArcWidth > 0)
                {
                    using (Pen pen = new Pen(ControlPaint.Dark(outerArcFillColor), outerArcWidth))
                    {
                        g.DrawEllipse(pen, Circle(center, outerArcRadius));
                    }
                }
            }
            if (baseArcRadius > 0 && baseArcWidth > 0)
            {
                using (Pen pen = new Pen(baseArcColor, baseArcWidth))
                {
                    g.DrawArc(pen, Circle(center, baseArcRadius), baseArcStart, baseArcSweep);
                }
            }

            int ranges = Math.Min(Math.Min(rangeEnabled.Length, rangeColors.Length), Math.Min(Math.Min(rangeStarts.Length, rangeEnds.Length), Math.Min(rangeInner.Length, rangeOuter.Length)));
            for (int i = 0; i < ranges; i++)
            {
                if (!rangeEnabled[i] || rangeOuter[i] <= 0)
                {
                    continue;
                }
                float start = AngleOf(rangeStarts[i]);
                float sweep = AngleOf(rangeEnds[i]) - start;
                if (sweep <= 0)
                {
                    continue;
                }
                using (GraphicsPath path = new GraphicsPath())
                using (SolidBrush brush = new SolidBrush(rangeColors[i]))
                {
                    path.AddArc(Circle(center, rangeOuter[i]), start, sweep);
                    if (rangeInner[i] > 0)
                    {
                        path.AddArc(Circle(center, rangeInner[i]), start + sweep, -sweep);
                    }
                    else
                    {
                        path.AddLine(PointAt(start + sweep, rangeOuter[i]), center);
                    }
                    path.CloseFigure();
                    g.FillPath(brush, path);
                }
            }

            using (Pen majorPen = new Pen(majorColor, majorWidth))
            using (Pen minorPen = new Pen(minorColor, minorWidth))
            using (Pen interPen = new Pen(interColor, interWidth))
            using (SolidBrush numbersBrush = new SolidBrush(numbersColor))
            {
                for (int major = 0; major <= majorNumberOf; major++)
                {
                    double majorValue = minValue + (maxValue - minValue) * major / majorNumberOf;
                    float angle = AngleOf(majorValue);
                    g.DrawLine(majorPen, PointAt(angle, majorInner), PointAt(angle, majorOuter));
                    if (major >= numbersStartScaleLine && (major - numbersStartScaleLine) % numbersStepScaleLines == 0)
                    {
                        string text = majorValue.ToString(string.IsNullOrEmpty(numbersFormat) ? "G" : numbersFormat, System.Globalization.CultureInfo.CurrentCulture);
                        SizeF size = g.MeasureString(text, Font);
                        PointF at = PointAt(angle, numbersRadius);
                        GraphicsState state = g.Save();
                        g.TranslateTransform(at.X, at.Y);
                        if (numbersRotation != 0)
                        {
                            g.RotateTransform(angle + 90);
                        }
                        g.DrawString(text, Font, numbersBrush, -size.Width / 2, -size.Height / 2);
                        g.Restore(state);
                    }
                    if (major == majorNumberOf)
                    {
                        break;
                    }
                    for (int minor = 1; minor <= minorNumberOf; minor++)
                    {
                        double minorValue = majorValue + (maxValue - minValue) * minor / ((minorNumberOf + 1.0) * majorNumberOf);
                        float minorAngle = AngleOf(minorValue);
                        bool middle = minorNumberOf % 2 == 1 && minor == (minorNumberOf + 1) / 2;
                        if (middle)
                        {
                            g.DrawLine(interPen, PointAt(minorAngle, interInner), PointAt(minorAngle, interOuter));
                        }
                        else
                        {
                            g.DrawLine(minorPen, PointAt(minorAngle, minorInner), PointAt(minorAngle, minorOuter));
                        }
                    }
                }
            }

            int captions = Math.Min(Math.Min(captionTexts.Length, captionColors.Length), Math.Min(captionFonts.Length, captionPositions.Length));
            for (int i = 0; i < captions; i++)
            {
                if (string.IsNullOrEmpty(captionTexts[i]))
                {
                    continue;
                }
                using (SolidBrush brush = new SolidBrush(captionColors[i]))
                {
                    g.DrawString(captionTexts[i], captionFonts[i] ?? Font, brush, captionPositions[i]);
                }
            }

            float needleAngle = AngleOf(value);
            using (Pen needle = new Pen(needleColor2, needleWidth))
            {
                needle.EndCap = LineCap.Round;
                g.DrawLine(needle, center, PointAt(needleAngle, needleRadius));
            }
            using (SolidBrush hub = new SolidBrush(needleColor1))
            {
                g.FillEllipse(hub, Circle(center, Math.Max(3, needleWidth * 2)));
            }
        }
    }
}
