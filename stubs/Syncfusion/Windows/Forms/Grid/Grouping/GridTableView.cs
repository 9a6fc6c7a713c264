// Stand-in for the missing third-party grid control: GridTableView (the DataGridView a grouping grid's table control draws its records in).
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    internal class GridTableView : DataGridView
    {
        private readonly GridTableControl owner;

        public GridTableView(GridTableControl owner)
        {
            this.owner = owner;
            DoubleBuffered = true;
        }

        /// <summary>The wheel goes to the grouping grid (OnTableControlMouseWheel), which scrolls; the view does not scroll on its own.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            owner.HandleMouseWheel(e);
            HandledMouseEventArgs handled = e as HandledMouseEventArgs;
            if (handled != null)
            {
                handled.Handled = true;
            }
        }
    }
}
