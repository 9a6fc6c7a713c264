// Stand-in for the missing third-party grid control: GridTableCellStyleInfoEventArgs and its handler (QueryCellStyleInfo of a grouping grid).
using System;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableCellStyleInfoEventHandler(object sender, GridTableCellStyleInfoEventArgs e);

    public class GridTableCellStyleInfoEventArgs : EventArgs
    {
        public GridTableCellStyleInfoEventArgs(GridTableCellStyleInfo style)
        {
            Style = style;
        }

        public GridTableCellStyleInfo Style { get; private set; }

        public GridTableCellStyleInfoIdentity TableCellIdentity
        {
            get { return Style.TableCellIdentity; }
        }

        public bool Handled { get; set; }
    }
}
