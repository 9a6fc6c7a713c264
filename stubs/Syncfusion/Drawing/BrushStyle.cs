// Stand-in for the missing third-party drawing library: BrushStyle (kind of fill a BrushInfo describes).
namespace Syncfusion.Drawing
{
    public enum BrushStyle
    {
        Solid,
        Gradient,
        Pattern
    }
}
