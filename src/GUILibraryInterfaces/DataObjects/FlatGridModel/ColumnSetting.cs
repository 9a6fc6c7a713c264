using System;
using System.Windows.Forms;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>
    /// One column of a flat grid; Label is both the header text and the name of the data column
    /// it shows.
    /// </summary>
    [Serializable]
    public class ColumnSetting
    {
        public ColumnSetting()
        {
            ColumnDisplayType = ColumnDisplayType.Text;
            Visible = true;
            Resizeable = DataGridViewTriState.True;
            AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            ReadOnly = true;
        }

        public string Id { get; set; }

        public string Label { get; set; }

        public ColumnDisplayType ColumnDisplayType { get; set; }

        public int ColIndex { get; set; }

        public bool Visible { get; set; }

        public DataGridViewTriState Resizeable { get; set; }

        public DataGridViewAutoSizeColumnMode AutoSizeMode { get; set; }

        /// <summary>Relative width when the grid fills its width (0 means the default 100).</summary>
        public float FillWeight { get; set; }

        public bool IsSortable { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>The column's cells are emptied when a row is cleared.</summary>
        public bool Mutable { get; set; }
    }
}
