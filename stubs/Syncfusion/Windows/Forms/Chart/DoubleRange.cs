// Stand-in for the missing third-party chart library: DoubleRange (an ordered pair Start <= End of doubles).
using System;

namespace Syncfusion.Windows.Forms.Chart
{
    public struct DoubleRange
    {
        private readonly double start;
        private readonly double end;

        public DoubleRange(double start, double end)
        {
            this.start = Math.Min(start, end);
            this.end = Math.Max(start, end);
        }

        public double Start
        {
            get { return start; }
        }

        public double End
        {
            get { return end; }
        }

        public double Delta
        {
            get { return end - start; }
        }

        public double Median
        {
            get { return (start + end) / 2; }
        }

        public bool Inside(double value)
        {
            return value >= start && value <= end;
        }

        public static DoubleRange Union(DoubleRange range, double value)
        {
            return new DoubleRange(Math.Min(range.start, value), Math.Max(range.end, value));
        }

        public static DoubleRange Union(DoubleRange a, DoubleRange b)
        {
            return new DoubleRange(Math.Min(a.start, b.start), Math.Max(a.end, b.end));
        }

        /// <summary>Widens the range by <paramref name="delta"/> on both sides.</summary>
        public static DoubleRange Inflate(DoubleRange range, double delta)
        {
            return new DoubleRange(range.start - delta, range.end + delta);
        }

        public static DoubleRange Scale(DoubleRange range, double factor)
        {
            double half = range.Delta * factor / 2;
            return new DoubleRange(range.Median - half, range.Median + half);
        }
    }
}
