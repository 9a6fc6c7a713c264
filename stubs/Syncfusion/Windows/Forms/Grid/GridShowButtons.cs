// Stand-in for the missing third-party grid control: GridShowButtons.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridShowButtons
    {
        Hide,
        Show,
        ShowCurrentRow,
        ShowCurrentCell
    }
}
