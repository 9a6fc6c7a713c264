// Stand-in for the missing drive-common library: AlarmGrpSetting (one cell edit of the alarm group settings grid).
using System;

namespace FortisDriveCommon
{
    /// <summary>
    /// One cell change sent by the alarm group settings screen: the row whose first column reads
    /// RowFilter gets ValofCell in column Columnno.
    /// </summary>
    [Serializable]
    public class AlarmGrpSetting
    {
        public AlarmGrpSetting()
        {
        }

        public AlarmGrpSetting(string rowFilter, int columnNo, object valueOfCell)
        {
            RowFilter = rowFilter;
            Columnno = columnNo;
            ValofCell = valueOfCell;
        }

        /// <summary>Text of column 0 of the rows to change.</summary>
        public string RowFilter { get; set; }

        /// <summary>Index of the column to change.</summary>
        public int Columnno { get; set; }

        /// <summary>New value of the cell.</summary>
        public object ValofCell { get; set; }
    }
}
