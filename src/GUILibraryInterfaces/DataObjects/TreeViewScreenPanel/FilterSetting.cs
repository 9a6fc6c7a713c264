using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.TreeViewScreenPanel
{
    /// <summary>
    /// A column filter a tree view screen gives the panel of a data source: the panel shows only
    /// rows whose column holds the value.
    /// </summary>
    [Serializable]
    public class FilterSetting
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public FilterSetting()
        {
        }

        public FilterSetting(string dataSourceId, string columnName, string value)
        {
            DataSourceId = dataSourceId;
            ColumnName = columnName;
            Value = value;
        }

        public string Id { get; set; }

        /// <summary>Data source the filter applies to; empty: every data source.</summary>
        public string DataSourceId { get; set; }

        public string ColumnName { get; set; }

        public string Value { get; set; }

        /// <summary>Every attribute of the configuration item, by name.</summary>
        public IDictionary<string, string> Properties
        {
            get { return properties; }
        }

        public override string ToString()
        {
            return DataSourceId + ": " + ColumnName + "=" + Value;
        }
    }
}
