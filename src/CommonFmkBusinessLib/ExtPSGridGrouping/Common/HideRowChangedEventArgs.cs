using System;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Common
{
    /// <summary>
    /// A cell's row became hidden or shown again (its hide-row element took or left the value
    /// that hides the row).
    /// </summary>
    public class HideRowChangedEventArgs : EventArgs
    {
        public HideRowChangedEventArgs(string rowId, string colId, bool hideRow)
        {
            RowId = rowId;
            ColId = colId;
            HideRow = hideRow;
        }

        public string RowId { get; private set; }

        public string ColId { get; private set; }

        public bool HideRow { get; private set; }
    }
}
