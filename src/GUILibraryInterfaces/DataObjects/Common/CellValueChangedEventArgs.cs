using System;

namespace GUILibraryInterfaces.DataObjects.Common
{
    /// <summary>
    /// A grid cell changed: its edit-mode value and displayed text, or its read-only state. Sent
    /// from the business side to the grid page (VALUE_CHANGED, read-only and default/range
    /// events) and raised by cells.
    /// </summary>
    [Serializable]
    public class CellValueChangedEventArgs : EventArgs
    {
        /// <summary>A value change.</summary>
        public CellValueChangedEventArgs(string rowId, string colId, string value, string displayValue, bool refreshDisplay)
        {
            RowId = rowId;
            ColId = colId;
            Value = value;
            DisplayValue = displayValue;
        }

        /// <summary>A read-only state change.</summary>
        public CellValueChangedEventArgs(string rowId, string colId, bool isReadOnly)
        {
            RowId = rowId;
            ColId = colId;
            IsReadOnly = isReadOnly;
        }

        public string RowId { get; private set; }

        public string ColId { get; private set; }

        /// <summary>New edit-mode value.</summary>
        public string Value { get; set; }

        /// <summary>New displayed text.</summary>
        public string DisplayValue { get; set; }

        public bool IsReadOnly { get; set; }
    }
}
