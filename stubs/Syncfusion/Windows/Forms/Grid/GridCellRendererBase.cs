// Stand-in for the missing third-party grid control: GridCellRendererBase (draws and edits the cells of one cell model in one control).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCellRendererBase
    {
        private readonly List<GridCellButton> buttons = new List<GridCellButton>();

        public GridCellRendererBase(Control grid, GridCellModelBase cellModel)
        {
            Grid = grid;
            Model = cellModel;
            CurrentStyle = new GridStyleInfo();
        }

        public Control Grid { get; private set; }
        public GridCellModelBase Model { get; private set; }

        /// <summary>Style of the current cell while this renderer serves it.</summary>
        public GridStyleInfo CurrentStyle { get; internal set; }

        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }

        /// <summary>Buttons of the cells; a click in such a cell raises CellButtonClicked with the first.</summary>
        public IList<GridCellButton> Buttons
        {
            get { return buttons; }
        }

        protected void AddButton(GridCellButton button)
        {
            if (button != null && !buttons.Contains(button))
            {
                buttons.Add(button);
            }
        }
    }
}
