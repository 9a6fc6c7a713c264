// Stand-in for the missing third-party grid control: GridScrollbarMode.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridScrollbarMode
    {
        Automatic,
        Enabled,
        Disabled,
        Shared
    }
}
