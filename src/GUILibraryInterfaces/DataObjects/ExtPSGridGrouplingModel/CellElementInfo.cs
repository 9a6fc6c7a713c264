using System;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>
    /// What the page needs to show one cell of a parameter row: its ids, the displayed and
    /// edit-mode texts, its state and the style and widget it uses.
    /// </summary>
    [Serializable]
    public class CellElementInfo
    {
        public string ParamId { get; set; }

        public string ColumnId { get; set; }

        /// <summary>Row id (the parameter's absolute path in the grid).</summary>
        public string RowId { get; set; }

        public bool HideRow { get; set; }

        public bool IsReadOnly { get; set; }

        public string DisplayedValue { get; set; }

        public string EditModeValue { get; set; }

        /// <summary>Id of the style definition applied to the cell.</summary>
        public string StyleElementValue { get; set; }

        /// <summary>Id of the edition widget of the cell's data type (null for plain text).</summary>
        public string CellType { get; set; }

        public override string ToString()
        {
            return RowId + "/" + ColumnId + "=" + DisplayedValue;
        }
    }
}
