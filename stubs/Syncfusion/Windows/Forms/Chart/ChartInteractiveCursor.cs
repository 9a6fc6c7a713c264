// Stand-in for the missing third-party chart library: ChartInteractiveCursor (a cross-hair bound to one series, drawn in the chart area).
using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartInteractiveCursor
    {
        private double xValue = double.NaN;

        public ChartInteractiveCursor(ChartSeries series)
            : this(series, Color.Black)
        {
        }

        public ChartInteractiveCursor(ChartSeries series, Color color)
        {
            Series = series;
            Color = color;
            Visible = true;
        }

        public event EventHandler Moved;

        public ChartSeries Series { get; private set; }

        public Color Color { get; set; }

        public bool Visible { get; set; }

        /// <summary>Whether the cursor is moved along X (true) or stays put.</summary>
        public bool IsHorizontalMove { get; private set; }

        /// <summary>X value the cursor stands at; NaN until placed.</summary>
        public double XValue
        {
            get { return xValue; }
            set
            {
                xValue = value;
                EventHandler handler = Moved;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        public void HorizontalMove(bool move)
        {
            IsHorizontalMove = move;
        }

        /// <summary>The Y value of the bound series at the cursor's X (nearest point), or NaN.</summary>
        public double GetYValue()
        {
            if (Series == null || double.IsNaN(xValue) || Series.PointCount == 0)
            {
                return double.NaN;
            }
            double best = double.MaxValue;
            double result = double.NaN;
            for (int i = 0; i < Series.PointCount; i++)
            {
                double x, y;
                Series.GetPoint(i, out x, out y);
                if (Math.Abs(x - xValue) < best)
                {
                    best = Math.Abs(x - xValue);
                    result = y;
                }
            }
            return result;
        }
    }
}
