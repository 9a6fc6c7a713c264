// Stand-in for the missing third-party drawing library: GradientStyle (direction of a two-colour gradient).
namespace Syncfusion.Drawing
{
    public enum GradientStyle
    {
        None,
        Vertical,
        Horizontal,
        ForwardDiagonal,
        BackwardDiagonal,
        PathEllipse,
        PathRectangle
    }
}
