// Stand-in for the missing third-party grid control: GridHorizontalAlignment.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridHorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}
