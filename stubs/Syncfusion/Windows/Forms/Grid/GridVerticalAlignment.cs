// Stand-in for the missing third-party grid control: GridVerticalAlignment.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridVerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }
}
