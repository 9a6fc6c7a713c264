// Stand-in for the missing third-party grid control: GridModel (cell models, row heights, options and clipboard of a grid).
using System;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridModel
    {
        public GridModel()
        {
            CellModels = new GridCellModelCollection();
            Rows = new GridModelRowOperations(this);
            RowHeights = new GridModelRowColSizeIndexer(this);
            Options = new GridModelOptions();
            CutPaste = new GridModelCutPaste(this);
            CellModels.Add(GridCellTypeName.Static, new StaticCellModel(this));
            CellModels.Add(GridCellTypeName.TextBox, new TextBoxCellModel(this));
            CellModels.Add(GridCellTypeName.ComboBox, new ComboBoxCellModel(this));
            CellModels.Add(GridCellTypeName.CheckBox, new CheckBoxCellModel(this));
            CellModels.Add(GridCellTypeName.NumericUpDown, new NumericUpDownCellModel(this));
            CellModels.Add(GridCellTypeName.Header, new StaticCellModel(this));
        }

        public GridCellModelCollection CellModels { get; private set; }
        public GridModelRowOperations Rows { get; private set; }
        public GridModelRowColSizeIndexer RowHeights { get; private set; }
        public GridModelOptions Options { get; private set; }
        public GridModelCutPaste CutPaste { get; private set; }

        /// <summary>Raised by CutPaste.Copy before the grid copies its selection.</summary>
        public event GridCutPasteEventHandler ClipboardCopy;

        /// <summary>Raised when cached cell styles are dropped and the cells must be drawn again.</summary>
        public event EventHandler CellsReset;

        /// <summary>Raised when row heights or column widths change.</summary>
        public event EventHandler SizesChanged;

        /// <summary>Does the default copy of the selection; set by the control that shows the model.</summary>
        internal Action DefaultCopy { get; set; }

        /// <summary>Measures the height a row needs; set by the control that shows the model.</summary>
        internal Func<int, int> MeasureRowHeight { get; set; }

        public void ResetGridCells()
        {
            EventHandler handler = CellsReset;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal bool RaiseClipboardCopy(GridCutPasteEventArgs e)
        {
            GridCutPasteEventHandler handler = ClipboardCopy;
            if (handler != null)
            {
                handler(this, e);
            }
            return e.Handled;
        }

        internal void RaiseSizesChanged()
        {
            EventHandler handler = SizesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
