using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>The columns of a hierarchical grid, in configuration order, reachable by id.</summary>
    [Serializable]
    public class ListOfColumnSettingsInfo : List<ColumnSettingsInfo>
    {
        /// <summary>The column with the id, or null.</summary>
        public ColumnSettingsInfo this[string columnId]
        {
            get { return Find(column => column != null && column.Id == columnId); }
        }

        public bool Contains(string columnId)
        {
            return this[columnId] != null;
        }
    }
}
