// Stand-in for the missing third-party chart library: IChartSeriesModel (a data source a series draws from).
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Chart
{
    public interface IChartSeriesModel
    {
        int Count { get; }

        double GetX(int xIndex);

        double[] GetY(int xIndex);

        bool GetEmpty(int index);

        event ListChangedEventHandler Changed;
    }
}
