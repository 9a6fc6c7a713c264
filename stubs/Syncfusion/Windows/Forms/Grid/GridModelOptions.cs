// Stand-in for the missing third-party grid control: GridModelOptions (behaviour options of a grid model).
namespace Syncfusion.Windows.Forms.Grid
{
    public class GridModelOptions
    {
        public GridModelOptions()
        {
            ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.AlwaysVisible;
        }

        public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }
    }
}
