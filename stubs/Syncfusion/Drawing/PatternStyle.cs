// Stand-in for the missing third-party drawing library: PatternStyle (hatch pattern of a brush).
namespace Syncfusion.Drawing
{
    public enum PatternStyle
    {
        None,
        LightUpwardDiagonal,
        LightDownwardDiagonal,
        ForwardDiagonal,
        BackwardDiagonal,
        Cross,
        DiagonalCross,
        Horizontal,
        Vertical
    }
}
