// Stand-in for the missing third-party chart library: the event arguments and handlers of ChartScrollBar.
using System;

namespace Syncfusion.Windows.Forms.Chart.Scrolling
{
    public class ChartScrollBarValueChangedEventArgs : EventArgs
    {
        public ChartScrollBarValueChangedEventArgs(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }

    public class ChartScrollBarZoomButtonClickedEventArgs : EventArgs
    {
    }

    public delegate void ChartScrollBarValueChangedEventHandler(object sender, ChartScrollBarValueChangedEventArgs args);

    public delegate void ChartScrollBarZoomButtonClickedEventHandler(object sender, ChartScrollBarZoomButtonClickedEventArgs args);
}
