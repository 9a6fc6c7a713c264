// Stand-in for the missing third-party chart library: ChartCommand and ChartCommands (zoom commands applied to a chart).
using System;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartCommand
    {
        private readonly Action<ChartControl, object> action;

        public ChartCommand(string name, Action<ChartControl, object> action)
        {
            Name = name;
            this.action = action;
        }

        public string Name { get; private set; }

        public void Execute(ChartControl chart, object parameter)
        {
            if (chart != null && action != null)
            {
                action(chart, parameter);
            }
        }
    }

    public static class ChartCommands
    {
        /// <summary>Halves the shown range of each axis that allows zooming, around its centre.</summary>
        public static readonly ChartCommand ZoomIn = new ChartCommand("ZoomIn", (c, p) => c.ZoomAxes(0.5));

        /// <summary>Doubles the shown range of each axis that allows zooming, up to the full range.</summary>
        public static readonly ChartCommand ZoomOut = new ChartCommand("ZoomOut", (c, p) => c.ZoomAxes(2.0));

        /// <summary>Shows the full range on both axes.</summary>
        public static readonly ChartCommand ResetZooming = new ChartCommand("ResetZooming", (c, p) => c.ResetZoom());
    }
}
