using System.Collections.Generic;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel.Dictionaries
{
    /// <summary>The cells of one grid row, by column id (stored in the row's dictionary column).</summary>
    public class RowCellDictionary
    {
        private readonly Dictionary<string, CellElement> dictionary = new Dictionary<string, CellElement>();

        public Dictionary<string, CellElement> Dictionary
        {
            get { return dictionary; }
        }

        public override string ToString()
        {
            return string.Join(", ", dictionary.Keys);
        }
    }
}
