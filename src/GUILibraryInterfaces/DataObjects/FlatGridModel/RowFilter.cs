using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>
    /// Update of one grid row: the row whose FilterColumn holds Key gets, for each of
    /// TargetColumns, the value found under that column name in Value.
    /// </summary>
    [Serializable]
    public class RowFilter
    {
        public RowFilter()
        {
            TargetColumns = new List<string>();
        }

        public string Key { get; set; }

        public string FilterColumn { get; set; }

        public List<string> TargetColumns { get; set; }

        /// <summary>New cell values by column name.</summary>
        public IDictionary<string, string> Value { get; set; }
    }
}
