using System;
using System.Windows.Forms;

namespace CommonFmkHmiLib.Controls
{
    /// <summary>
    /// Helpers of the list views of the parameter selection dialogs.
    /// </summary>
    public static class ListViewExtensions
    {
        private const string AscendingMark = " \u25B2";
        private const string DescendingMark = " \u25BC";

        /// <summary>
        /// Shows the sort direction on the header of the sorted column (an arrow after its text)
        /// and removes it from the other headers; SortOrder.None removes every arrow.
        /// </summary>
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            if (listView == null)
            {
                return;
            }
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                ColumnHeader header = listView.Columns[i];
                string text = StripMark(header.Text);
                if (i == columnIndex && order != SortOrder.None)
                {
                    text += order == SortOrder.Ascending ? AscendingMark : DescendingMark;
                }
                if (!string.Equals(header.Text, text, StringComparison.Ordinal))
                {
                    header.Text = text;
                }
            }
        }

        private static string StripMark(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            if (text.EndsWith(AscendingMark, StringComparison.Ordinal))
            {
                return text.Substring(0, text.Length - AscendingMark.Length);
            }
            if (text.EndsWith(DescendingMark, StringComparison.Ordinal))
            {
                return text.Substring(0, text.Length - DescendingMark.Length);
            }
            return text;
        }
    }
}
