using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>One parameter row of the hierarchical grid with its cells.</summary>
    [Serializable]
    public class RowInfo
    {
        private List<CellElementInfo> cellElements = new List<CellElementInfo>();

        public string ParameterId { get; set; }

        /// <summary>Absolute path of the row (also its row id).</summary>
        public string ParameterPath { get; set; }

        public string ParentPath { get; set; }

        /// <summary>Row id: the parameter path.</summary>
        public string RowId
        {
            get { return ParameterPath; }
        }

        public List<CellElementInfo> CellElements
        {
            get { return cellElements; }
            set { cellElements = value ?? new List<CellElementInfo>(); }
        }

        /// <summary>The cell of the column, or null.</summary>
        public CellElementInfo this[string columnId]
        {
            get { return cellElements.Find(cell => cell != null && cell.ColumnId == columnId); }
        }

        /// <summary>The cell of the row and column, or null.</summary>
        public CellElementInfo this[string rowId, string columnId]
        {
            get { return cellElements.Find(cell => cell != null && cell.RowId == rowId && cell.ColumnId == columnId); }
        }
    }
}
