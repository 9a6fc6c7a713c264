using System;

namespace CommonFmkHmiLib.Common
{
    /// <summary>The text and column of a grid search, to tell a new search from "find next".</summary>
    public class SearchParameters
    {
        public SearchParameters()
        {
        }

        public SearchParameters(string dataValue, string columnName)
        {
            DataValue = dataValue;
            ColumnName = columnName;
        }

        public string DataValue { get; private set; }

        public string ColumnName { get; private set; }

        /// <summary>True when the same text (case ignored) is searched in the same column.</summary>
        public bool SameParameters(string dataValue, string columnName)
        {
            return string.Equals(DataValue, dataValue, StringComparison.OrdinalIgnoreCase)
                && string.Equals(ColumnName, columnName, StringComparison.Ordinal);
        }
    }
}
