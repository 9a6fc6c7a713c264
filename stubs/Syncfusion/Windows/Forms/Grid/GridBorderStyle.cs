// Stand-in for the missing third-party grid control: GridBorderStyle.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridBorderStyle
    {
        None,
        Solid,
        Dotted,
        Dashed,
        DashDot,
        DashDotDot,
        Standard
    }
}
