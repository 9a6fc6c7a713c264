// Stand-in for the missing third-party chart library: the small enumerations its callers set.
namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartOrientation { Horizontal, Vertical }

    public enum ChartSeriesType { Line, FastLine, Scatter, Column, Bar, Area, Spline, StepLine }

    public enum ChartAxisEdgeLabelsDrawingMode { Center, ClippingProtection, Shift }

    public enum ChartLabelIntersectAction { None, Rotate, Wrap, MultipleRows }

    public enum ChartAxisRangePaddingType { None, Calculate, Exact }

    public enum ChartAxisRangeType { Auto, Set }

    public enum ChartValueType { Double, DateTime, Category, Logarithmic, Custom }

    public enum ChartLegendRepresentationType { None, Symbol, Rectangle, Line, OneLine, List, SeriesImage }

    public enum ChartSymbolShape { None, Circle, Rectangle, Diamond, Triangle, Square, Cross, Star, Hexagon, Pentagon, InvertedTriangle, Arrow, Horizline, Vertline }

    public enum ChartRegionType { Unknown, Series, Axis, Legend, Title, ChartArea }
}
