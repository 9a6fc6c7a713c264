// Stand-in for the missing third-party chart library: MinMaxInfo (an axis range with its label interval).
using System;

namespace Syncfusion.Windows.Forms.Chart
{
    [Serializable]
    public class MinMaxInfo
    {
        public MinMaxInfo()
        {
        }

        public MinMaxInfo(double min, double max, double interval)
        {
            Min = min;
            Max = max;
            Interval = interval;
        }

        public double Min { get; set; }

        public double Max { get; set; }

        public double Interval { get; set; }

        public double Delta
        {
            get { return Max - Min; }
        }

        public double Median
        {
            get { return (Max + Min) / 2.0; }
        }

        public int NumberOfIntervals
        {
            get { return Interval > 0 ? (int)Math.Round(Delta / Interval) : 0; }
        }

        public MinMaxInfo Clone()
        {
            return new MinMaxInfo(Min, Max, Interval);
        }

        public override string ToString()
        {
            return Min + " .. " + Max + " / " + Interval;
        }
    }
}
