// Stand-in for the missing third-party grid control: GridTableOptionsStyleInfo (table-wide options of a grouping grid).
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableOptionsStyleInfo
    {
        private bool showRowHeader = true;
        private bool showTableIndent = true;
        private int indentWidth = 18;
        private int rowHeaderWidth = 20;
        private int recordRowHeight = 22;
        private bool allowSortColumns = true;
        private SelectionMode listBoxSelectionMode = SelectionMode.None;
        private GridVisualStyles gridVisualStyles = GridVisualStyles.SystemTheme;
        private GridBorder gridLineBorder = new GridBorder(GridBorderStyle.Solid, System.Drawing.Color.LightGray, GridBorderWeight.Thin);

        /// <summary>Raised after an option changed, so the grid can lay itself out again.</summary>
        public event EventHandler Changed;

        public bool ShowRowHeader { get { return showRowHeader; } set { Set(ref showRowHeader, value); } }
        public bool ShowTableIndent { get { return showTableIndent; } set { Set(ref showTableIndent, value); } }
        public int IndentWidth { get { return indentWidth; } set { Set(ref indentWidth, value); } }
        public int RowHeaderWidth { get { return rowHeaderWidth; } set { Set(ref rowHeaderWidth, value); } }
        public int RecordRowHeight { get { return recordRowHeight; } set { Set(ref recordRowHeight, value); } }
        public bool AllowSortColumns { get { return allowSortColumns; } set { Set(ref allowSortColumns, value); } }
        public SelectionMode ListBoxSelectionMode { get { return listBoxSelectionMode; } set { Set(ref listBoxSelectionMode, value); } }
        public GridVisualStyles GridVisualStyles { get { return gridVisualStyles; } set { Set(ref gridVisualStyles, value); } }
        public GridBorder GridLineBorder { get { return gridLineBorder; } set { Set(ref gridLineBorder, value); } }

        private void Set<T>(ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                EventHandler handler = Changed;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
