using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel
{
    /// <summary>
    /// What the filter column headers of the grid need: the images of an active and an inactive
    /// filter, and the table whose column values the filter lists offer.
    /// </summary>
    public class FilterHeaderSetting
    {
        public FilterHeaderSetting(Image filterImage, Image inactiveFilterImage, DataTable dataTable)
        {
            FilterImage = filterImage;
            InactiveFilterImage = inactiveFilterImage;
            DataTable = dataTable;
        }

        public Image FilterImage { get; private set; }

        public Image InactiveFilterImage { get; private set; }

        public DataTable DataTable { get; private set; }

        /// <summary>The distinct non-empty values of a column, sorted (the choices of its filter).</summary>
        public IList<string> GetColumnValues(string columnName)
        {
            SortedSet<string> values = new SortedSet<string>();
            if (DataTable != null && DataTable.Columns.Contains(columnName))
            {
                foreach (DataRow row in DataTable.Rows)
                {
                    string value = row[columnName] as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        values.Add(value);
                    }
                }
            }
            return new List<string>(values);
        }
    }
}
