// Stand-in for the missing third-party chart library: ChartMath (rounding helpers for axis ranges).
using System;

namespace Syncfusion.Windows.Forms.Chart
{
    public static class ChartMath
    {
        /// <summary>Rounds <paramref name="value"/> to a multiple of <paramref name="div"/>, up or down.</summary>
        public static double Round(double value, double div, bool up)
        {
            if (div == 0)
            {
                return value;
            }
            double n = value / div;
            return (up ? Math.Ceiling(n) : Math.Floor(n)) * div;
        }

        public static double Round(double value, int digits)
        {
            return Math.Round(value, Math.Max(0, Math.Min(15, digits)));
        }

        /// <summary>A "nice" interval (1, 2 or 5 times a power of ten) near range / intervals.</summary>
        public static double NiceInterval(double range, int intervals)
        {
            if (range <= 0 || intervals <= 0 || double.IsNaN(range) || double.IsInfinity(range))
            {
                return 1;
            }
            double raw = range / intervals;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / mag;
            double nice = f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10;
            return nice * mag;
        }
    }
}
