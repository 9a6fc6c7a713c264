using System;
using System.Collections.Generic;
using System.Data;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>
    /// Everything a flat grid page needs to build itself: general look and behaviour, the columns,
    /// the context menu, the data and the filter used to find a row by key. Built by the business
    /// presenter from the panel's configuration model and sent in a GetFlatGridSettingsResponse.
    /// </summary>
    [Serializable]
    public class FlatGridSetting
    {
        public FlatGridSetting()
        {
            GeneralSetting = new GridGeneralSetting();
            ColumnsSettings = new List<ColumnSetting>();
            ContextMenuSettings = new List<IMenuItem>();
            GridData = new DataTable();
            Filter = new RowFilter();
        }

        public GridGeneralSetting GeneralSetting { get; set; }

        /// <summary>Columns in display order (a List&lt;ColumnSetting&gt; when built by the presenters).</summary>
        public IList<ColumnSetting> ColumnsSettings { get; set; }

        public IList<IMenuItem> ContextMenuSettings { get; set; }

        /// <summary>Rows of the grid; the page shows a copy of it.</summary>
        public DataTable GridData { get; set; }

        /// <summary>Column whose value identifies a row (used to find the row to update or delete).</summary>
        public RowFilter Filter { get; set; }
    }
}
