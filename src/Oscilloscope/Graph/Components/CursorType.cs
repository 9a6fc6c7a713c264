namespace Oscilloscope.Graph.Components
{
    /// <summary>
    /// The measuring cursor currently active on the chart.
    /// </summary>
    public enum CursorType
    {
        None,
        SingleCursor,
        VerticaCursor,
        HorizontalCursor
    }

    /// <summary>
    /// Orientation of a custom (performance) cursor line.
    /// </summary>
    public enum CursorOrientation
    {
        Horizontal,
        Vertical
    }
}
