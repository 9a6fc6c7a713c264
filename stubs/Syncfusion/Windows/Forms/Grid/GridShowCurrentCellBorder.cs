// Stand-in for the missing third-party grid control: GridShowCurrentCellBorder.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridShowCurrentCellBorder
    {
        AlwaysVisible,
        HideAlways,
        WhenGridActive,
        GrayWhenLostFocus,
        ThickBorder
    }
}
