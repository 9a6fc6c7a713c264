// Stand-in for the missing third-party grid control: GridCurrentCell (the cell that has the focus and its renderer).
namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCurrentCell
    {
        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }

        /// <summary>Renderer of the current cell's type; null when there is no current cell.</summary>
        public GridCellRendererBase Renderer { get; internal set; }

        public bool IsEditing { get; internal set; }
    }
}
